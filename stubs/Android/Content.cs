// Stand-in for Android's Android.Content, Android.Net and AndroidX types that the head uses: a
// context over the device folder, shared preferences kept as Android writes them
// (shared_prefs/NAME.xml), and a content resolver for file:// and file provider content:// URIs.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;

namespace Android.Content
{
    public enum FileCreationMode { Private = 0 }

    public abstract class Context
    {
        /// <summary>
        /// A fixed value here, unlike Android, where it is the package name the app was installed
        /// under.
        /// </summary>
        public virtual string PackageName => "com.solleno.liftright";
        /// <summary>
        /// The mode is ignored here, and the file is read again on every call instead of being
        /// cached as Android does.
        /// </summary>
        public virtual ISharedPreferences GetSharedPreferences(string name, FileCreationMode mode) =>
            new SharedPreferences(Path.Combine(DeviceStandIn.Root, "shared_prefs", name + ".xml"));
        public ContentResolver ContentResolver { get; } = new ContentResolver();
        public string FilesDir => Path.Combine(DeviceStandIn.Root, "files");
        public string CacheDir => Path.Combine(DeviceStandIn.Root, "cache");
    }

    public class ContextWrapper : Context
    {
    }

    public interface ISharedPreferences
    {
        bool GetBoolean(string key, bool defValue);
        string GetString(string key, string defValue);
        void Put(string key, object value);
    }

    /// <summary>One XML file per preferences name: &lt;map&gt; with boolean, string, int, long and float entries.</summary>
    internal class SharedPreferences : ISharedPreferences
    {
        private readonly string _path;

        public SharedPreferences(string path) => _path = path;

        private XElement Load() => File.Exists(_path) ? XDocument.Load(_path).Root : new XElement("map");

        private XElement Find(string key) => Load().Elements().FirstOrDefault(e => (string)e.Attribute("name") == key);

        public bool GetBoolean(string key, bool defValue) => Find(key) is XElement e ? (bool)e.Attribute("value") : defValue;

        public string GetString(string key, string defValue) => Find(key) is XElement e ? e.Value : defValue;

        /// <summary>
        /// Writes the file at once and stores every value that is not a string or bool as a long
        /// entry; Android changes preferences through an editor and keeps int and float entries
        /// separate.
        /// </summary>
        public void Put(string key, object value)
        {
            var map = Load();
            map.Elements().Where(e => (string)e.Attribute("name") == key).Remove();
            map.Add(value is string s
                ? new XElement("string", new XAttribute("name", key), s)
                : new XElement(value is bool ? "boolean" : "long", new XAttribute("name", key), new XAttribute("value", value.ToString().ToLowerInvariant())));
            File.WriteAllText(_path, "<?xml version='1.0' encoding='utf-8' standalone='yes' ?>\n" + map);
        }
    }

    public class ContentResolver
    {
        /// <summary>file:// opens its file; content:// of a file provider resolves through its paths resource.</summary>
        public Stream OpenInputStream(Net.Uri uri)
        {
            if (uri.Scheme == "file") return File.OpenRead(uri.Path);
            var provider = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a => a.GetTypes())
                .FirstOrDefault(t => t.GetCustomAttribute<ContentProviderAttribute>()?.Authorities.Contains(uri.Authority) == true)
                ?? throw new FileNotFoundException("No provider for " + uri);
            var resource = provider.GetCustomAttributes<App.MetaDataAttribute>().First().Resource.TrimStart('@');
            var paths = XDocument.Load(Path.Combine(Path.GetDirectoryName(provider.Assembly.Location), "Resources", resource + ".xml")).Root;
            var segments = uri.Path.Trim('/').Split('/');
            var entry = paths.Elements().First(e => (string)e.Attribute("name") == segments[0]);
            var baseDir = entry.Name.LocalName == "cache-path" ? "cache" : "files";
            return File.OpenRead(Path.Combine(new[] { DeviceStandIn.Root, baseDir, (string)entry.Attribute("path") ?? "" }.Concat(segments.Skip(1)).ToArray()));
        }
    }

    public abstract class ContentProvider : ContextWrapper
    {
    }

    [AttributeUsage(AttributeTargets.Class)]
    public class ContentProviderAttribute : Attribute
    {
        public ContentProviderAttribute(string[] authorities) => Authorities = authorities;
        public string[] Authorities { get; }
        public bool Exported { get; set; }
        public bool GrantUriPermissions { get; set; }
        public string Name { get; set; }
    }
}

namespace Android.Content.PM
{
    [Flags]
    public enum ConfigChanges { Orientation = 128, ScreenSize = 1024 }

    public enum Permission { Denied = -1, Granted = 0 }

    public enum ScreenOrientation { Unspecified = -1, Landscape = 0, Portrait = 1 }
}

namespace Android.Content.Res
{
    public class Configuration
    {
    }
}

namespace Android.Net
{
    public class Uri
    {
        private readonly System.Uri _uri;

        private Uri(string uri) => _uri = new System.Uri(uri);

        /// <summary>
        /// Throws for text System.Uri cannot parse, unlike Android's Uri.Parse, which accepts any
        /// string.
        /// </summary>
        public static Uri Parse(string uriString) => new Uri(uriString);

        public string Scheme => _uri.Scheme;
        public string Authority => _uri.Authority;
        public string Path => System.Uri.UnescapeDataString(_uri.AbsolutePath);
        public override string ToString() => _uri.ToString();
    }
}

namespace AndroidX.Core.Content
{
    public class FileProvider : Android.Content.ContentProvider
    {
    }
}
