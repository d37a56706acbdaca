using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Serialization;
using Xunit;

// Every test shares \home\repository\ and the database beside the test assembly.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace System.Runtime.CompilerServices
{
    [AttributeUsage(AttributeTargets.Method)]
    internal sealed class ModuleInitializerAttribute : Attribute
    {
    }
}

namespace PersVcs.Tests
{
    /// <summary>
    /// Folders and files of the tests' own, and the program's private steps reached by name.
    /// </summary>
    internal static class Sandbox
    {
        /// <summary>
        /// Runs before any test. xunit's AppDomain names the test folder without the separator
        /// at its end that PersVcs.exe's folder has, and AppVars appends file names to it.
        /// </summary>
        [System.Runtime.CompilerServices.ModuleInitializer]
        internal static void EndProgramFolderWithSeparator()
        {
            var domain = AppDomain.CurrentDomain;
            var setup = typeof(AppDomain).GetProperty("SetupInformationNoCopy", BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Instance);
            ((AppDomainSetup)setup.GetValue(domain)).ApplicationBase = domain.BaseDirectory.TrimEnd('/') + "/";
        }

        /// <summary>
        /// A new folder to monitor; each name gets a unique stem, e.g. "a.txt" becomes "a1f2e3d4.txt".
        /// </summary>
        public static string[] Folder(out string folder, params string[] namesAndContents)
        {
            folder = Path.Combine(Path.GetTempPath(), "persvcs" + Unique());
            Directory.CreateDirectory(folder);
            var paths = new string[namesAndContents.Length / 2];
            for (int i = 0; i < paths.Length; i++)
            {
                var name = namesAndContents[2 * i];
                paths[i] = Path.Combine(folder, Path.GetFileNameWithoutExtension(name) + Unique() + Path.GetExtension(name));
                File.WriteAllText(paths[i], namesAndContents[2 * i + 1]);
            }
            return paths;
        }

        public static string Unique()
        {
            return Guid.NewGuid().ToString("N").Substring(0, 8);
        }

        public static object Call(object target, string method, params object[] args)
        {
            var type = target as Type ?? target.GetType();
            var info = type.GetMethod(method, BindingFlags.NonPublic | BindingFlags.Public | BindingFlags.Static | BindingFlags.Instance);
            try
            {
                return info.Invoke(target is Type ? null : target, args);
            }
            catch (TargetInvocationException e)
            {
                throw e.InnerException;
            }
        }

        public static T Field<T>(object target, string name)
        {
            return (T)target.GetType().GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).GetValue(target);
        }

        /// <summary>
        /// The rows of the Version table recorded for one source file, oldest first.
        /// </summary>
        public static Version[] Rows(string source)
        {
            return (new VersionRepository().SelectBySrcLocation(source) ?? new System.Collections.Generic.List<Version>()).ToArray();
        }

        public static VersionControlClass Record(string repoFolder)
        {
            return Read<VersionControlClass>(repoFolder + AppVars.VersionControlXML);
        }

        public static FileContent Content(string repoFolder, int version)
        {
            return Read<FileContent>(repoFolder + AppVars.ContentXML + version + AppVars.ContentFileXMLExtension);
        }

        private static T Read<T>(string file)
        {
            using (var stream = File.OpenRead(file))
                return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
        }
    }
}
