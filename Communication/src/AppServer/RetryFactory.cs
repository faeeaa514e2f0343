/*
 * Builds Polly retry policies and the backoff functions they use. Each backoff function maps the
 * 1-based retry attempt that Polly passes to a wait time. Batch policies take their retry count
 * from a total time budget through ComputeNbOfRetry. The mobile API and logger policies use fixed
 * counts and uncapped doubling.
 */
using System;
using Communication.Exceptions;
using Polly;
using RestSharp;

namespace Communication.AppServer
{
    public class RetryFactory
    {
        public static readonly int DEFAULT_QUEUER_RETRY_TIME_MILLIS = (int)TimeSpan.FromSeconds(2).TotalMilliseconds;
        public static readonly TimeSpan DEFAULT_TIMEOUT_ON_BATCH_RETRY = TimeSpan.FromMinutes(10);
        public static readonly int MAX_QUEUER_RETRY_TIME_MILLIS = (int)TimeSpan.FromMinutes(2).TotalMilliseconds;

        /// <summary>
        /// With base 2000 and cap 120000, attempt 3 waits 16000 ms, while attempt 6 would be 128000
        /// and is capped to 120000.
        /// </summary>
        public static Func<int,TimeSpan> ComputeExponentialWaitWithMaxTime(int baseTimeInMillis,int maxTimePerRetryInMillis) =>
            (retryAttempt) => TimeSpan.FromMilliseconds(Math.Min(baseTimeInMillis * Math.Pow(2, retryAttempt), maxTimePerRetryInMillis)); // exponential backoff, capped

        /// <summary>
        /// Static fields initialize in textual order, so this line must stay below the three
        /// constants it reads; placed above them it would see zeros.
        /// </summary>
        public static AsyncPolicy DefaultBatchRetryPolicy = CreateBatchRetryPolicy(DEFAULT_TIMEOUT_ON_BATCH_RETRY, ComputeExponentialWaitWithMaxTime(DEFAULT_QUEUER_RETRY_TIME_MILLIS,MAX_QUEUER_RETRY_TIME_MILLIS));

        /// <summary>
        /// Retries any exception as many times as fit in the time budget; the overload below also
        /// runs onRetryFunction before each wait.
        /// </summary>
        public static AsyncPolicy CreateBatchRetryPolicy(TimeSpan timeOutForBatchRetry, Func<int,TimeSpan> timeComputingFunction)
        {
            var retryCount = ComputeNbOfRetry(timeOutForBatchRetry, timeComputingFunction);
            
            return Policy.Handle<Exception>().WaitAndRetryAsync(retryCount,timeComputingFunction);
        } 
        
        public static AsyncPolicy CreateBatchRetryPolicy(TimeSpan timeOutForBatchRetry, Func<int,TimeSpan> timeComputingFunction,Action<Exception,TimeSpan,int,Context>  onRetryFunction)
        {
            var retryCount = ComputeNbOfRetry(timeOutForBatchRetry, timeComputingFunction);
            return Policy.Handle<Exception>().WaitAndRetryAsync(retryCount,timeComputingFunction,onRetryFunction);
        }

  
        /// <summary>
        /// Uncapped doubling: with base 100, attempts 1 to 4 wait 200, 400, 800 and 1600 ms.
        /// </summary>
        public static Func<int,TimeSpan> CreateExponentialRetryFunction(int baseTimeInMillis) =>
            (retryAttempt) => TimeSpan.FromMilliseconds(baseTimeInMillis * Math.Pow(2, retryAttempt));

        /// <summary>
        /// Retries up to 4 times on an exception or on StatusCode 0, meaning no response arrived;
        /// any real HTTP status, errors included, is returned without retry.
        /// </summary>
        public static AsyncPolicy<RestResponse> CreateMobileApiRetryPolicy()
        {
            var exponentialRetryFunction = CreateExponentialRetryFunction(100);
            
            return Policy<RestResponse>
                .Handle<Exception>()
                .OrResult(result => result.StatusCode == 0)
                .WaitAndRetryAsync(4, exponentialRetryFunction);
        }
        
        /// <summary>
        /// Retries up to 3 times, waiting 400, 800 and 1600 ms, on any exception except
        /// SimpleHttpResponseException, which is retried only for status 408.
        /// </summary>
        public static AsyncPolicy CreatePhoenixLoggerRetryPolicy()
        {
            var exponentialRetryFunction = CreateExponentialRetryFunction(200);
            return Policy
                .Handle<Exception>(exception => (!(exception is SimpleHttpResponseException)))
                .Or<SimpleHttpResponseException>(exception => (int)exception.StatusCode == 408) // 408 = Request Timeout
                .WaitAndRetryAsync(3, exponentialRetryFunction);
        }
        
        /// <summary>
        /// Adds per-attempt waits from attempt 1 until the sum reaches maxTime, then returns the
        /// next attempt number. For 10 minutes with the default batch function, nine waits sum to
        /// 604000 ms, which is at least 600000, so it returns 10; a zero maxTime returns 1.
        /// </summary>
        private static int ComputeNbOfRetry(TimeSpan maxTime,Func<int,TimeSpan> timeComputerPerAttempt)
        {
            var currentTime = TimeSpan.Zero;
            var currentAttempt = 1;
            while (currentTime < maxTime)
            {
                currentTime = currentTime.Add(timeComputerPerAttempt.Invoke(currentAttempt));
                currentAttempt++;
            }

            return currentAttempt;
        }
    }
}
