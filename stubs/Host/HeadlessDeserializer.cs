// Stand-in for the platform's IDeserializer (which Application asks DependencyService for to load and save
// Application.Properties, as when the app goes to sleep): the properties are kept where the Android and
// Windows platforms keep them, in PropertyStore.forms in the application store, written with the same
// binary DataContractSerializer.
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.Serialization;
using System.Threading.Tasks;
using System.Xml;
using Xamarin.Forms.Internals;

namespace RENNONOR.Host.Platform
{
    sealed class HeadlessDeserializer : IDeserializer
    {
        static readonly object _lock = new object();

        static string FilePath => Path.Combine(FormsHost.DataDirectory, "isolated-storage", "PropertyStore.forms");

        public Task<IDictionary<string, object>> DeserializePropertiesAsync()
        {
            lock (_lock)
            {
                if (!File.Exists(FilePath) || new FileInfo(FilePath).Length == 0)
                    return Task.FromResult<IDictionary<string, object>>(null);
                try
                {
                    using (var stream = File.OpenRead(FilePath))
                    using (var reader = XmlDictionaryReader.CreateBinaryReader(stream, XmlDictionaryReaderQuotas.Max))
                        return Task.FromResult((IDictionary<string, object>)new DataContractSerializer(typeof(Dictionary<string, object>)).ReadObject(reader));
                }
                catch (Exception e)
                {
                    FormsHost.Log.WriteLine($"[platform] could not read the application properties: {e.Message}");
                    return Task.FromResult<IDictionary<string, object>>(null);
                }
            }
        }

        public Task SerializePropertiesAsync(IDictionary<string, object> properties)
        {
            var copy = new Dictionary<string, object>(properties);
            lock (_lock)
            {
                Directory.CreateDirectory(Path.GetDirectoryName(FilePath));
                var temp = FilePath + ".tmp";
                using (var stream = File.Create(temp))
                using (var writer = XmlDictionaryWriter.CreateBinaryWriter(stream))
                    new DataContractSerializer(typeof(Dictionary<string, object>)).WriteObject(writer, copy);
                File.Move(temp, FilePath, true);
            }
            return Task.CompletedTask;
        }
    }
}
