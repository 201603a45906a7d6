using System.Reflection;

namespace L2.GeneralFunctionLibrary.LocalConfig
{
    public static class LocalConfigAccess
    {
        /// <summary>
        /// The version of the running application (of this library where no entry assembly is
        /// known).
        /// </summary>
        public static string L2Version
        {
            get { return (Assembly.GetEntryAssembly() ?? typeof(LocalConfigAccess).Assembly).GetName().Version.ToString(); }
        }
    }
}
