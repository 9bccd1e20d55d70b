/*
 * Carries a status message, which Deposit sets before raising OnStatus.
 */
using System;
 using nsoftware.core; 
 using nsoftware.core.j2cs; 

namespace nsoftware.IBizQB {
 public class DepositStatusEventArgs : System.EventArgs
 {
  internal string _Message;
  public string Message { get {return _Message;} }
 }
}
