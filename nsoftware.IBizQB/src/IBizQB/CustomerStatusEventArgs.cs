using System;

namespace nsoftware.IBizQB {


  // Shows the progress of the QuickBooks connection.

  public class CustomerStatusEventArgs : EventArgs {
    /// <summary>
    /// Set only by the Customer class. Consumers get a read-only view.
    /// </summary>
    internal string _Message;


    /// <summary>
    ///  The progress message from QuickBooks.
    /// </summary>
    public string Message {
      get { return _Message; }
    }

  }

}
