/*
 * Carries an error's code and text. Deposit fills the internal fields, and handlers can only read
 * them.
 */
using System;
 using nsoftware.core; 
 using nsoftware.core.j2cs; 

namespace nsoftware.IBizQB {
 public class DepositErrorEventArgs : System.EventArgs
 {
  internal int _ErrorCode;
  public int ErrorCode { get {return _ErrorCode;} }
  internal string _Description;
  public string Description { get {return _Description;} }
 }
}
