/*
 * Turns log events into an event name, an optional screen name and a parameter dictionary, then
 * passes them to the abstract Log that subclasses implement. Both LogEvent overloads drop events
 * that have a blank name. They also catch any exception thrown by Log and write it to the error
 * log instead of letting it reach the caller. Exceptions raised while building the dictionary fall
 * outside that catch.
 */
using System;
using System.Collections.Generic;

using SyviRen.Core.API;
using SyviRen.Core.API.Firebase;
using Cyrodor.UI.Core.API.Logging;
using SyviRen.Core.Logging;

namespace SyviRen.Core.Implementation
{
	public abstract class BaseFirebaseLogEventLogger : IFirebaseLogEventLogger,
		ILogEventLogger
	{
		public abstract void SetUserProperties(
			string propertyName,
			string value );


		abstract protected void Log(
			string eventName,
			string screenName,
			IDictionary<string, object> parameters );


		public void LogEvent(
			DateTime eventTimestamp,
			string eventName,
			List<ILogEventItem> eventOptions )
		{
			if ( String.IsNullOrWhiteSpace( eventName ) )
			{
				return;
			}

			var eventOptionsDic = new Dictionary<string, object>();
			if ( eventOptions != null )
			{
				foreach ( var eventOption in eventOptions )
				{
					// Unlike the navigation overload, this uses ShortValueObject. A repeated Name
					// makes Dictionary.Add throw here, outside the try, so that exception reaches
					// the caller.
					eventOptionsDic.Add(
						eventOption.Name,
						eventOption.ShortValueObject );
				}
			}

			try
			{
				// For this overload, the screen name is always null.
				Log(
					eventName,
					null,
					eventOptionsDic );
			}
			catch ( Exception ex )
			{
				Logs.Error( "Exception occurred in BaseFirebaseLogEventLogger( Log ): " + ex.Message +
					". Preventing exception from causing interference with normal application functions.", "sk_core" );
			}
		}


		public void LogEvent(
			DateTime eventTimestamp,
			string source,
			string destination,
			string eventName,
			List<ILogEventItem> navigationEventOptions,
			TimeSpan pageUptime)
		{
			if ( String.IsNullOrWhiteSpace( eventName ) )
			{
				return;
			}

			// The match is case-sensitive, and only Navigate events get the destination and page
			// uptime parameters.
			var isNavigate = eventName == "Navigate";
			var eventOptionsDic = new Dictionary<string, object>();

			if ( !string.IsNullOrWhiteSpace( source ) )
			{
				eventOptionsDic.Add(
					"source",
					source );
			}

			if ( isNavigate )
			{
				eventOptionsDic.Add(
					"destination",
					destination );
				// Fractional milliseconds are truncated, so an uptime of 1234.9 ms is sent as
				// 1234.
				eventOptionsDic.Add(
					"pageUptime",
					( long ) pageUptime.TotalMilliseconds );
			}

			if ( navigationEventOptions != null )
			{
				foreach ( var navigationEventOption in navigationEventOptions )
				{
					// An item named source, destination or pageUptime collides with a key added
					// above and makes Add throw outside the try.
					eventOptionsDic.Add(
						navigationEventOption.Name,
						navigationEventOption.ValueObject );
				}
			}

			/* When event name is Navigate, screen name should get value from
			 * destinaion to match the screen being navigated */ 
			
			try
			{
				// For Navigate, destination becomes both the event name and the screen name; for
				// any other event, the event name is kept and no screen name is sent.
				Log(
					isNavigate ? destination : eventName,
					isNavigate ? destination : null,
					eventOptionsDic );
			}
			catch ( Exception ex )
			{
				Logs.Error( "Exception occurred in BaseFirebaseLogEventLogger( Log ): " + ex.Message + 
					". Preventing exception from causing interference with normal application functions.", "sk_core" );
			}
		}
	}
}
