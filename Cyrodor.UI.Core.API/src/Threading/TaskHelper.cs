/*
 * Runs actions either inline or on the thread pool, and can report each task's outcome to
 * ExceptionValidationFunction. QueueAction and RunAction dispatch through two delegates that
 * EnableSynchronousTask swaps. In asynchronous mode, queued actions form one chain that runs in
 * order, while RunAction starts independent tasks that can overlap.
 */
using System;
using System.Threading.Tasks;

namespace Cyrodor.UI.Core.API.Threading {
    public class TaskHelper {
        /// <summary>
        /// The tail of the queued chain. It is read and replaced only under taskLock.
        /// </summary>
        private Task lastTask;

        private readonly object taskLock = new object( );

        private Action<Action> queueActionFunction;

        private Action<Action> runActionFunction;

        public bool EnableSynchronousTask {
            get {
                // Delegate equality compares the target and the method, so this is false only
                // while QueueAsync is installed, which is the asynchronous mode.
                return queueActionFunction != ( Action<Action> )this.QueueAsync;
            }
            set {
                if ( value ) {
                    runActionFunction = RunActionBlocking;
                    queueActionFunction = RunActionBlocking;
                }
                else {
                    runActionFunction = RunActionASync;
                    queueActionFunction = QueueAsync;
                }
            }
        }

        public Action<Task> ExceptionValidationFunction { get; set; }

        public TaskHelper( ) {
            // The helper therefore starts in asynchronous mode.
            EnableSynchronousTask = false;
        }

        public void QueueAction( Action action ) {
            queueActionFunction( action);
        }

        public void RunAction( Action action ) {
            runActionFunction( action);
        }

        private static void RunActionBlocking( Action action){
            // Runs on the caller's thread, so any exception reaches the caller directly and
            // ExceptionValidationFunction is not called.
            action( );
        }

        private void QueueAsync( Action action ) {
            lock ( taskLock ) {
                if ( lastTask != null ) {
                    // A plain ContinueWith runs after the previous task ends, whether it
                    // completed, faulted or was cancelled. A failed action therefore does not stop
                    // later ones.
                    lastTask =   lastTask.ContinueWith(
                        ( Task queuedTask ) => {
                            action( );
                        } );
                }
                else {
                    lastTask = new Task( action );
                    lastTask.Start( );
                }

                if ( ExceptionValidationFunction != null ) {
                    // The validation callback becomes the new tail, so the next queued action also
                    // waits for the callback to finish.
                    lastTask = lastTask.ContinueWith( ExceptionValidationFunction );
                }
            }
        }

        private void RunActionASync( Action action ) {
           // Not chained to lastTask, so actions run through RunAction can run alongside queued
           // ones and alongside each other.
           var blockingTask = Task.Factory.StartNew( action );

             if ( ExceptionValidationFunction != null ) {
                   blockingTask.ContinueWith( ExceptionValidationFunction );
            }
           
        }
    }
}
