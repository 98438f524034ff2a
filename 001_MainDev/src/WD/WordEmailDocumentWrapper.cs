/*
 * Thin wrappers over Word Window, ProtectedWindow and Envelope COM objects that read or set
 * properties by late binding through InvokeMember. None of them catches exceptions, so failures
 * reach the caller. WordContextArgs uses the window captions to find native host windows and
 * EnvelopeVisible to classify documents.
 */
using System;
using System.Reflection;

using ObroVik.Extensions;

namespace ObroVik.WD
{
    internal class WindowWrapper : COMObjectWrapper
    {
        public WindowWrapper(object WindowObject, bool NewRef, bool SelfReleasing)
            : base(WindowObject, NewRef, SelfReleasing)
        {
        }

        public object Object { get { return comObject; } }

        public string Caption
        {
            get
            {
                // Convert.ToString maps a null caption to an empty string.
                return Convert.ToString(comObject.GetType().InvokeMember("Caption", BindingFlags.GetProperty, null, comObject, new object[] { }));
            }
        }

        public bool EnvelopeVisible
        {
            get
            {
                // Convert.ToBoolean maps a null result to false.
                return Convert.ToBoolean(Object.GetType().InvokeMember("EnvelopeVisible", 
                    BindingFlags.GetProperty, null, Object, new object[] { }));
            }
            set
            {
                // The new value is boxed into the argument array for the late-bound property set.
                Object.GetType().InvokeMember("EnvelopeVisible", 
                    BindingFlags.SetProperty, null, Object, new object[] { value });
            }
        }
    }

   
    internal class ProtectedWindowWrapper : COMObjectWrapper
    {
        public ProtectedWindowWrapper(object ProtectedWindowObject, bool NewRef, bool SelfReleasing)
            : base(ProtectedWindowObject, NewRef, SelfReleasing)
        {
        }

        public object Object { get { return comObject; } }

        public string Caption
        {
            get
            {
                return Convert.ToString(comObject.GetType().InvokeMember("Caption", BindingFlags.GetProperty, null, comObject, new object[] { }));
            }
        }
    }

    internal class EnvelopeWrapper : COMObjectWrapper
    {
        public EnvelopeWrapper(object EnvelopeObject, bool NewRef, bool SelfReleasing)
            : base(EnvelopeObject, NewRef, SelfReleasing)
        {
        }

        public object Object { get { return comObject; } }
    }

}
