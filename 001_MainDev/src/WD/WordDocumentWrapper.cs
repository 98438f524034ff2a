/*
 * Wraps a Word Document COM object, reading Name by late binding and wrapping its Envelope only on
 * demand. The envelope wrapper is cached after the first successful read and disposed together
 * with the document wrapper.
 */
using System;
using System.Reflection;

using ObroVik.Extensions; 

namespace ObroVik.WD
{
    internal class DocumentWrapper : COMObjectWrapper
    {
        EnvelopeWrapper envelope = null;

        public DocumentWrapper(object DocumentObject, bool NewRef, bool SelfReleasing)
            : base(DocumentObject, NewRef, SelfReleasing)
        {
        }

        /// <summary>
        /// The envelope wrapper is released before base.Dispose, so the child obtained from the
        /// document goes first.
        /// </summary>
        public override void Dispose()
        {
			if (envelope != null)
			{
				envelope.Dispose();
				envelope = null;
			}
			base.Dispose();
        }

        public string Name 
        {
            get
            {
                return Convert.ToString(comObject.GetType().InvokeMember("Name", BindingFlags.GetProperty, null, comObject, new object[] { })); 
            }
        }

        public object Object { get { return comObject; } }

        public EnvelopeWrapper Envelope
        {
            get
            {
                // A null from GetEnvelopeObj is not cached, so the next access tries again.
                if (envelope == null)
                {
                    object Obj = GetEnvelopeObj(Object);
                    if (Obj != null)
                    {
                        envelope = new EnvelopeWrapper(Obj, false, true);
                    }
                }
                return envelope;
            }
        }

        /// <summary>
        /// Any exception, including one from a null document, is logged as a warning and yields
        /// null.
        /// </summary>
        public static object GetEnvelopeObj(object DocumentObj)
        {
            try
            {
                return DocumentObj.GetType().InvokeMember("Envelope", BindingFlags.GetProperty, null, DocumentObj, new object[] { });
            }
            catch (Exception e)
            {
                Log.AddWarning("DocumentWrapper.GetEnvelopeObj: " + e.Message);
                return null;
            }
        }
    }
}
