using System.IO;
using System.Xml.Serialization;
using MessagePack;
using MessagePack.Resolvers;
using Newtonsoft.Json;

namespace Common.StaticInfo
{
    /// <summary>
    /// Reads one resource file: .xml with XmlSerializer, .json with Json.NET, or, when isBinary,
    /// the MessagePack file of the same name with the .bytes extension.
    /// </summary>
    public static class StaticInfoFile
    {
        public static readonly MessagePackSerializerOptions BinaryOptions = MessagePackSerializerOptions.Standard.WithResolver(
            CompositeResolver.Create(DynamicEnumAsStringResolver.Instance, ContractlessStandardResolver.Instance));

        public static T Load<T>(string resourcePath, string fileName, bool isBinary)
        {
            var path = Path.Combine(resourcePath, fileName);
            if (isBinary)
                return MessagePackSerializer.Deserialize<T>(File.ReadAllBytes(Path.ChangeExtension(path, ".bytes")), BinaryOptions);

            if (Path.GetExtension(path) == ".xml")
            {
                using (var stream = File.OpenRead(path))
                    return (T)new XmlSerializer(typeof(T)).Deserialize(stream);
            }

            return JsonConvert.DeserializeObject<T>(File.ReadAllText(path));
        }
    }
}
