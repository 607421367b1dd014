namespace Com.Application.Base
{
    /// <summary>
    /// A rule error raised by one action of the app.
    /// </summary>
    public class AppRuleError
    {
        public AppRuleError(string action)
        {
            Action = action;
        }

        /// <summary>
        /// The action the error belongs to.
        /// </summary>
        public string Action { get; private set; }
    }
}
