using System;
using System.IO;
using TORLATIX.ValvaRia.MQ.Abstraction;

namespace TORLATIX.ValvaRia.MQ.NetMQ;

/// <summary>
/// Builds NetMQ-backed messages and frames behind the message abstractions.
/// </summary>
public class NetMQMessageFactory : IMessageFactory
{
    public IMultipartMessage CreateMultipartMessage()
    {
        return new NetMQMultipartMessage();
    }

    public IMessageFrame CreateMessageFrame(byte[] data)
    {
        return new NetMQMessageFrame(data);
    }

    public IMessageFrame CreateMessageFrame(string content)
    {
        return new NetMQMessageFrame(content);
    }

    /// <summary>
    /// This function is used to build a message to the format needed by the message bus
    /// </summary>
    /// <param name="projectPK">The project id. Each message starts with the ProjectId in the first frame for topic filtering</param>
    /// <param name="command">either create, modify, delete, modifyByKey, createReferences, createObject</param>
    /// <param name="objectType">not used by all commands. For instance is not uses by start but set by objectInsert</param>
    /// <param name="payload">the serilized json object</param>
    public IMultipartMessage CreateStructuredMessage(string projectPK, string command, string? objectType = null, string? payload = null, byte[]? byteArray = null)
    {
        string path = CreatePath(projectPK, command, objectType);
        IMultipartMessage multipartMessage = CreateMultipartMessage();

        // Every structured message has exactly two frames, the path and then one body. A text
        // payload wins over bytes when both are given.
        multipartMessage.AddFrame(path);
        if (!string.IsNullOrEmpty(payload))
        {
            multipartMessage.AddFrame(payload);
        }
        else if (byteArray != null && byteArray.Length > 0)
        {
            multipartMessage.AddFrame(byteArray);
        }
        else
        {
            // An empty body frame keeps the two-frame shape even when there is nothing to send.
            multipartMessage.AddFrame(string.Empty);
        }

        return multipartMessage;
    }

    /// <summary>
    /// Example: ("p1", "modify") gives "/p1/modify/", and with object type "WCSection" it gives
    /// "/p1/modify/WCSection/".
    /// </summary>
    public string CreatePath(string projectId, string command, string? objectType = null)
    {
        string path;

        if (string.IsNullOrEmpty(objectType))
        {
            path = string.Format("/{0}/{1}/", projectId, command);
        }
        else
        {
            path = string.Format("/{0}/{1}/{2}/", projectId, command, objectType);
        }

        return path;
    }

    /// <summary>
    /// Leading and trailing slashes leave empty entries, and those are dropped. So
    /// "/p1/modify/WCSection/" gives ["p1", "modify", "WCSection"], and null or empty gives an
    /// empty array.
    /// </summary>
    public string[] SplitPath(string path)
    {
        if (string.IsNullOrEmpty(path))
            return Array.Empty<string>();

        return path.Split(new[] { '/' }, StringSplitOptions.RemoveEmptyEntries);
    }

    /// <summary>
    /// The stream is disposed once the action returns, so the action must not keep a reference to
    /// it.
    /// </summary>
    public byte[] ByteArrayFromMemoryStream(Action<MemoryStream> streamAction)
    {
        using (var stream = new MemoryStream())
        {
            streamAction.Invoke(stream);
            return stream.ToArray();
        }
    }
}
