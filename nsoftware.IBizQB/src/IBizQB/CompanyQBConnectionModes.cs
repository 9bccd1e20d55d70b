namespace nsoftware.IBizQB {
  /// <summary>
  /// Values are cast to and from int in the Company class.
  /// </summary>
  public enum CompanyQBConnectionModes {
    qmUnknown = 0,
    qmSingleUser = 1,
    qmMultiUser = 2
  }
}
