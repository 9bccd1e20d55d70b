namespace nsoftware.IBizQB {
  /// <summary>
  /// Values are cast to and from int in the Invoice class.
  /// </summary>
  public enum InvoiceQBConnectionModes {
    qmUnknown = 0,
    qmSingleUser = 1,
    qmMultiUser = 2
  }
}
