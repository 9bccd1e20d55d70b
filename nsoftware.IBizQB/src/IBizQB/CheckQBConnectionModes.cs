namespace nsoftware.IBizQB {
  /// <summary>
  /// Values are cast to and from int in the Check class.
  /// </summary>
  public enum CheckQBConnectionModes {
    qmUnknown = 0,
    qmSingleUser = 1,
    qmMultiUser = 2
  }
}
