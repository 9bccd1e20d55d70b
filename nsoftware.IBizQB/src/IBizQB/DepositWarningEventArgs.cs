/*
 * Carries a warning's code and text. Deposit sets both before raising OnWarning.
 */
using System;
 using nsoftware.core; 
 using nsoftware.core.j2cs; 

namespace nsoftware.IBizQB {
 public class DepositWarningEventArgs : System.EventArgs
 {
  internal int _Code;
  public int Code { get {return _Code;} }
  internal string _Description;
  public string Description { get {return _Description;} }
 }
}
