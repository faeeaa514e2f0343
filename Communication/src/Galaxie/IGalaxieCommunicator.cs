using System.Threading.Tasks;
using Communication.Galaxie.Model;
using Communication.Galaxie.Request;

namespace Communication.Galaxie
{
    /// <summary>
    /// Sends requests to the galaxie server and returns the parsed response model.
    /// </summary>
    public interface IGalaxieCommunicator
    {
        /// <summary>
        ///     Communication with the galaxie server relies on requests from the client (i.e. a mobile application) to which
        ///     it sends an appropriate answer, which we call a response (see Protocol). A Communicator is an object which allows
        ///     to send a request to the galaxie server and to get an answer from it. To send a request, the method BaseRequest::SendAsync
        ///     must be called on the request object with the target communicator as a parameter.
        /// </summary>
        /// <param name="request">The galaxie request.</param>
        /// <returns>A promise on a DataModel object which is the API model returned by the galaxie server response.</returns>
        Task<DataModel> SendAsync(BaseRequest request);
    }
}
