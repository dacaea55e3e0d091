using System.IO;
using System.Text;
using System.Xml.Serialization;

namespace ELBEREX.ContagionInterface
{
    /// <summary>
    /// Writes a report object as XML text, declared as UTF-8 so that the document saved from it
    /// is UTF-8.
    /// </summary>
    public class xmlWr
    {
        public string XMLSerializer(object obj)
        {
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            using (MemoryStream stream = new MemoryStream())
            {
                using (StreamWriter writer = new StreamWriter(stream, new UTF8Encoding(false)))
                {
                    serializer.Serialize(writer, obj);
                }
                return Encoding.UTF8.GetString(stream.ToArray());
            }
        }
    }
}
