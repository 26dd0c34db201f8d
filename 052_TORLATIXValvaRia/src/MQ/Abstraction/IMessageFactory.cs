/*
 * Builds multipart messages and frames from bytes or text, forms and splits path strings for a
 * project, a command and an optional object type, and turns a callback that writes to a
 * MemoryStream into a byte array.
 */
using System.IO;

namespace TORLATIX.ValvaRia.MQ.Abstraction;

public interface IMessageFactory
{
    IMultipartMessage CreateMultipartMessage();

    IMessageFrame CreateMessageFrame(byte[] data);

    IMessageFrame CreateMessageFrame(string content);

    IMultipartMessage CreateStructuredMessage(string projectPK, string command, string objectType = null, string payload = null, byte[] byteArray = null);

    string CreatePath(string projectId, string command, string objectType = null);
    
    string[] SplitPath(string path);

    byte[] ByteArrayFromMemoryStream(Action<MemoryStream> streamAction);
}
