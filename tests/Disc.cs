using System;
using System.IO;
using System.Reflection;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WinInstallStart.Tests
{
    /// <summary>
    /// A disc root in a temporary folder, made the working folder while the test runs: the built
    /// language file and setup stand-in, and the edition files named.
    /// </summary>
    sealed class Disc : IDisposable
    {
        public static readonly string Output = AppDomain.CurrentDomain.BaseDirectory;
        readonly string previous = Directory.GetCurrentDirectory();
        public readonly string Root = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public Disc(params string[] editionFiles)
        {
            Directory.CreateDirectory(Path.Combine(Root, "conf"));
            File.Copy(Path.Combine(Output, "conf", "language.xml"), Path.Combine(Root, "conf", "language.xml"));
            File.Copy(Path.Combine(Output, "setup.exe"), Path.Combine(Root, "setup.exe"));
            foreach (string name in editionFiles)
                File.WriteAllText(Path.Combine(Root, "conf", name), "<setup/>");
            Directory.SetCurrentDirectory(Root);
        }

        public static T Field<T>(object owner, string name)
        {
            return (T)owner.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(owner);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(previous);
            Directory.Delete(Root, true);
        }
    }
}
