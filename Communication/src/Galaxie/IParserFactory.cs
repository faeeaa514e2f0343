/*
 * Records which parser type handles each request type, so a parser can be built later from a
 * request's type.
 */
using Communication.Galaxie.Request;
using Communication.Galaxie.Request.Parser;
using System;

namespace Communication.Galaxie
{
	public interface IParserFactory
	{
		void RegisterParser<TRequest, TParser>() where TRequest : BaseRequest where TParser : class, IParser;
		
		IParser CreateParser(Type requestType);

	}
}
