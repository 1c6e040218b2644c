namespace System
{
    internal static class AssemblyVersionInformation
    {
        internal const string Version = "1.0.0.1";
    }
}
