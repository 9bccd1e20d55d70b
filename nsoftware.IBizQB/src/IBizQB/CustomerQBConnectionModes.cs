namespace nsoftware.IBizQB {
  /// <summary>
  /// Values are cast to and from int in the Customer class, so the numbers must stay fixed.
  /// </summary>
  public enum CustomerQBConnectionModes {
    qmUnknown = 0,    // The connection isn't open.
    qmSingleUser = 1,    // Uses a private connection to QuickBooks.
    qmMultiUser = 2    // Uses a shared connection to QuickBooks.
  }
}
