using System;

namespace nsoftware.IBizQB {


  // Fired when a warning occurs.

  public class CustomerWarningEventArgs : EventArgs {
    /// <summary>
    /// Code and Description are filled by the Customer class before handlers run.
    /// </summary>
    internal int _Code;
    internal string _Description;


    /// <summary>
    ///  A code indicating the type of warning.
    /// </summary>
    public int Code {
      get { return _Code; }
    }
    /// <summary>
    ///  A description of the warning.
    /// </summary>
    public string Description {
      get { return _Description; }
    }

  }

}
