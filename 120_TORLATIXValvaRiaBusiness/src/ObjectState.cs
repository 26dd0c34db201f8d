/*
 * Holds the outcome of an operation as a serializable object: an Executed flag, one flag per
 * failure category, an entity state, exception text, a record count, a sort order and an optional
 * decimal value. The static New overloads create instances through activators that are cached once
 * per constructor signature. Dump then renders the flags, messages and record count as labelled
 * text lines.
 */
using TORLATIX.Core;
using System;
using System.ComponentModel;
using System.Data.Entity;
using System.Runtime.Serialization;

namespace TORLATIX.ValvaRia.Business
{
    [Serializable]
    [DataContract]
    [DefaultProperty("Message")]
    public partial class ObjectState
    {
        private bool m_executed;
        private bool m_duplicateException;
        private bool m_notFoundException;
        private bool m_endpointException;
        private bool m_providerException;
        private bool m_messageException;
        private bool m_timeoutException;
        private bool m_busyException;
        private bool m_sqlException;
        /// <summary>
        /// New instances report Detached until a caller assigns another EntityState.
        /// </summary>
        private EntityState m_entityState = EntityState.Detached;
        private string m_exception;
        private string m_innerException;
        private int m_records;
        private int m_sortOrder;
        private decimal? m_sysData;
        /// <summary>
        /// Activators are resolved once, when the type is initialized, and each one is keyed by the
        /// Type array it is given; the empty array selects the parameterless constructor.
        /// </summary>
        private static ObjectActivator<ObjectState> _new1 = ObjectActivator.GetActivator<ObjectState>(new Type[0]);
        /// <summary>
        /// The optional length parameter is still part of the constructor signature, so (bool, int)
        /// matches ObjectState(bool executed, int length = 0).
        /// </summary>
        private static ObjectActivator<ObjectState> _new2 = ObjectActivator.GetActivator<ObjectState>(new Type[] { typeof(bool), typeof(int) });
        /// <summary>
        /// New(Exception) passes its argument to the activator built for this single-Exception
        /// signature.
        /// </summary>
        private static ObjectActivator<ObjectState> _new3 = ObjectActivator.GetActivator<ObjectState>(new Type[] { typeof(Exception) });
        public static ObjectState New()
        {
            return _new1.Invoke(new object[0]);
        }
        public static ObjectState New(bool executed)
        {
            // Delegates with a zero length, so New(true) yields Executed = true and Records = 0.
            return New(executed, 0);
        }
        public static ObjectState New(bool executed, int length)
        {
            // Arguments are boxed in the same order as the Type array given to _new2, so the two
            // must stay aligned.
            return _new2.Invoke(new object[] { executed, length });
        }
        public static ObjectState New(Exception err)
        {
            return _new3.Invoke(new object[] { err });
        }
        public ObjectState()
        {
        }
        /// <summary>
        /// The length argument becomes Records; for example, new ObjectState(true, 5) gives
        /// Executed = true and Records = 5.
        /// </summary>
        public ObjectState(bool executed, int length = 0)
        {
            m_executed = executed;
            m_records = length;
        }
        /// <summary>
        /// Because the class carries DataContract, only members marked DataMember are serialized;
        /// these properties are serialized and the backing fields are not.
        /// </summary>
        [DataMember]
        public bool Executed
        {
            get { return m_executed; }
            set { m_executed = value; }
        }
        [DataMember]
        public bool DuplicateException
        {
            get { return m_duplicateException; }
            set { m_duplicateException = value; }
        }
        [DataMember]
        public bool NotFoundException
        {
            get { return m_notFoundException; }
            set { m_notFoundException = value; }
        }
        [DataMember]
        public bool EndpointException
        {
            get { return m_endpointException; }
            set { m_endpointException = value; }
        }
        [DataMember]
        public bool ProviderException
        {
            get { return m_providerException; }
            set { m_providerException = value; }
        }
        [DataMember]
        public bool MessageException
        {
            get { return m_messageException; }
            set { m_messageException = value; }
        }
        [DataMember]
        public bool TimeoutException
        {
            get { return m_timeoutException; }
            set { m_timeoutException = value; }
        }
        [DataMember]
        public bool BusyException
        {
            get { return m_busyException; }
            set { m_busyException = value; }
        }
        [DataMember]
        public bool SqlException
        {
            get { return m_sqlException; }
            set { m_sqlException = value; }
        }
        [DataMember]
        public EntityState EntityState
        {
            get { return m_entityState; }
            set { m_entityState = value; }
        }
        [DataMember]
        public string Exception
        {
            get { return m_exception; }
            set { m_exception = value; }
        }
        [DataMember]
        public string InnerException
        {
            get { return m_innerException; }
            set { m_innerException = value; }
        }
        [DataMember]
        public int Records
        {
            get { return m_records; }
            set { m_records = value; }
        }
        [DataMember]
        public int SortOrder
        {
            get { return m_sortOrder; }
            set { m_sortOrder = value; }
        }
        [DataMember]
        public decimal? SysData
        {
            get { return m_sysData; }
            set { m_sysData = value; }
        }
        /// <summary>
        /// Builds one "Name = value" line per entry, each ending with newLine, which is CRLF by
        /// default. Executed, EntityState, SortOrder and SysData are left out of the output.
        /// </summary>
        public string Dump(string newLine = "\r\n")
        {
            var text = "";
            // Booleans print as True or False, and the labels are padded so the equals signs line
            // up.
            text += "DuplicateException = " + m_duplicateException + newLine;
            text += "NotFoundException  = " + m_notFoundException + newLine;
            text += "EndpointException  = " + m_endpointException + newLine;
            text += "ProviderException  = " + m_providerException + newLine;
            text += "MessageException   = " + m_messageException + newLine;
            text += "TimeoutException   = " + m_timeoutException + newLine;
            text += "BusyException      = " + m_busyException + newLine;
            text += "SqlException       = " + m_sqlException + newLine;
            // A null Exception or InnerException concatenates as an empty string, so the line
            // shows nothing after "= ".
            text += "Exception          = " + m_exception + newLine;
            text += "InnerException     = " + m_innerException + newLine;
            text += "Records            = " + m_records + newLine;
            return text;
        }
    }
}
