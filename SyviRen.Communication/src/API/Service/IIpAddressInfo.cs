using System;
using System.Threading.Tasks;

namespace SyviRen.Communication.API.Service
{
    /// <summary>
    /// Ip address info.
    /// </summary>
    public interface IIpAddressInfo : IDisposable
    {
        /// <summary>
        /// The ip v4 address.
        /// </summary>
        /// <value>The ip v4 address.</value>
        string IpV4Address { get; }

        /// <summary>
        /// The masked ip v4 address.
        /// </summary>
        /// <value>The ip v4 address masked.</value>
        string IpV4AddressMasked { get; }

        /// <summary>
        /// The ip v6 address.
        /// </summary>
        /// <value>The ip v6 address.</value>
        string IpV6Address { get; }

        /// <summary>
        /// Initialize this instance.
        /// </summary>
        Task Initialize();
    }
}
