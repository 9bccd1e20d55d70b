/*
 * Int values 0 to 3 follow declared order, and Deposit casts them directly.
 */
namespace nsoftware.IBizQB {
 public enum DepositQBConnectionModes {
  mqcmLOCALDATABASE,
  mqcmLOCALFILE,
  mqcmWEBCONNECTOR,
  mqcmREMOTE
 }
}
