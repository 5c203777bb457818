/*
 * Routes messages and exceptions through two static events, prefixing text messages with a
 * bracketed label and a trailing newline. When no subscriber beyond the built-in empty handler is
 * attached, output also goes to the console.
 */
using System;
using System.Linq;

namespace PELTERA.Stan
{
    public class StanMessageService
    {
        /// <summary>
        /// Each event starts with a no-op handler, so it is never null and its invocation list
        /// always has at least one entry; OnOutputMessage and OnOutputException rely on this when
        /// counting.
        /// </summary>
        public static event OutputMessageDelegate OutputMessageEvent = 
            (msg) => { return; };
        public static event OutputExceptionDelegate OutputExceptionEvent = 
            (ex) => { return; };
        public delegate void OutputMessageDelegate(string msg);
        public delegate void OutputExceptionDelegate(Exception ex);

        public const string ERROR = "エラー";
        public const string WARNING = "警告";
        public const string EXCEPTION = "内部エラー";


        protected StanMessageService() { }

        public static string GetErrorMessage(string msg)
        {
            return $"【{ ERROR }】{ msg }\n";
        }
        public static string GetWarningMessage(string msg)
        {
            return $"【{ WARNING }】{ msg }\n";
        }
        public static string GetExceptionMessage(Exception ex)
        {
            return $"【{ ERROR }】{ ex.Message }\n";
        }

        public static void OutputMessage(string msg)
        {
            OnOutputMessage(msg);
        }
        public static void OutputError(string msg)
        {
            OutputMessage(GetErrorMessage(msg));
        }
        public static void OutputWarning(string msg)
        {
            OutputMessage(GetWarningMessage(msg));
        }
        public static void OutputException(Exception ex)
        {
            OnOutputException(ex);
        }

        /// <summary>
        /// A count of one means only the no-op handler is attached, so the message is written to
        /// the console; the event is raised in either case.
        /// </summary>
        private static void OnOutputMessage(string msg)
        {
            if (OutputMessageEvent.GetInvocationList().Count() <= 1)
            {
                Console.WriteLine(msg);
            }
            OutputMessageEvent(msg);
        }
        private static void OnOutputException(Exception ex)
        {
            if (OutputExceptionEvent.GetInvocationList().Count() <= 1)
            {
                Console.WriteLine(GetExceptionMessage(ex));
            }
            OutputExceptionEvent(ex);
        }
    }
}
