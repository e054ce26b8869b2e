/*
 * Base class for parsed command-line options. A subclass passes the raw argument to the protected
 * constructor, which stores it and then runs the subclass's CheckCommandValue override; that
 * override records any failure through SetErrorCode.
 */
namespace SyriRiaStoredDocument.CommandLine
{
    public abstract class AbsSydalixCommand
    {
        protected AbsSydalixCommand()
        {
        }

        protected AbsSydalixCommand(string commandArg)
        {
            Command = commandArg;
            // This call runs inside the base constructor, so the override executes before the
            // subclass constructor body runs.
            CheckCommandValue();
        }

        public string Command { get; private set; }

        public SydalixCommandTpye SydalixCommandType { get; protected set; }

        public bool IsCommandError { get; protected set; }

        public int ErrorCode { get; protected set; }



        protected virtual void CheckCommandValue()
        {
        }

        /// <summary>
        /// Once set, the error flag is never cleared by the code shown; a later call only replaces
        /// ErrorCode.
        /// </summary>
        protected void SetErrorCode(int code)
        {
            IsCommandError = true;
            ErrorCode = code;
        }
    }
}
