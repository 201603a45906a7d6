using System;

namespace CALRIRIX.Messaging.Exceptions
{
    //A public sealed class extending the the ArgumentNullException class with its own constuctor.
	public sealed class MessagingNULLArgumentException : ArgumentNullException
	{
		/// <summary>
		/// Passes null as the parameter name, so only the message identifies the argument.
		/// </summary>
		public MessagingNULLArgumentException(String message)
			: base(null, message) 
		{
		}
	}
    //A public sealed class extending the the ApplicationException class with its own constuctor.
	public sealed class MessagingGeneralException : ApplicationException
	{
		public MessagingGeneralException(String message)
			: base(message) 
        {
		}
	}
    //A public sealed class extending the the InvalidOperationException class with its own constuctor.	
	public sealed class MessagingDisposedException : InvalidOperationException
	{
		/// <summary>
		/// The message is fixed, so callers cannot add detail to it.
		/// </summary>
		public MessagingDisposedException()
			: base("Can not perform the operation on a disposed object.")
        {
		}
	}
    //A public sealed class extending the the ApplicationException class with its own constuctor.	
	public sealed class MessagingCOMException : ApplicationException
	{
		public MessagingCOMException(String message)
			: base(message)
        {
		}
	}
    //A public sealed class extending the the ArgumentOutOfRangeException class with its own constuctor.
	public sealed class MessagingArgumentOutOfRangeException : ArgumentOutOfRangeException
	{
		/// <summary>
		/// The parameter name is null here too, and the offending value is not recorded.
		/// </summary>
		public MessagingArgumentOutOfRangeException(String message)
			: base(null, message) 
        {
		}
	}
}
