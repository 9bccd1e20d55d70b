using System;

namespace nsoftware.IBizQB {

  // Information about errors during data delivery.

  public class CustomerErrorEventArgs : EventArgs {
    /// <summary>
    /// Filled by the Customer class before any handler sees the arguments.
    /// </summary>
    internal int _ErrorCode;
    internal string _Description;



    /// <summary>
    ///  The error code returned from QuickBooks.
    /// </summary>
    public int ErrorCode {
      get { return _ErrorCode; }
    }
    /// <summary>
    ///  Textual description of the error.
    /// </summary>
    public string Description {
      get { return _Description; }
    }

  }

  /// <summary>
  /// The exception that is thrown when the component encounters an error.
  /// </summary>
  public class IBizQBCustomerException : Exception {
      /// <summary>
      /// Keeps the inner error code, because the message alone does not carry it.
      /// </summary>
      internal int  _code;

      /// <summary>
      /// Used internally.
      /// </summary>
      internal IBizQBCustomerException(nsoftware.core.CoreException ex)
          : base(ex.InnerException != null ? ex.Message + ": " + ex.InnerException.Message : ex.Message)
      {
        // The message is the outer message, followed by ": " and the inner exception's message
        // when an inner exception exists. Example: "Open failed: Access denied".
        _code = ex.Code;
      }

      /// <summary>
      /// The error code returned by the component.
      /// </summary>
      public int Code { 
        get { return _code; }
      }
  
  }

}
