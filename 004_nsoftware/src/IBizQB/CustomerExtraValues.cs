using System;

namespace nsoftware.IBizQB {
  /// <summary>
  /// Metadata for the designer. Each index i in the four arrays describes the same property, and
  /// the properties are semicolon-separated in _PropertyNames.
  /// </summary>
  public class CustomerExtraValues : nsoftware.core.ibq42hm {
    public CustomerExtraValues() : this(typeof(Customer)) {}
    public CustomerExtraValues(System.Type type) {
        // The list ends with a semicolon, so a plain split by ";" yields a trailing empty entry.
        this._PropertyNames = "About;AccountNumber;AltContactName;AltPhone;Balance;BillingAddress;CompanyName;ContactName;CreditCardAddress;CreditCardExpMonth;CreditCardExpYear;CreditCardNumber;CreditCardPostalCode;CreditLimit;CustomerName;CustomerTypeId;CustomerTypeName;Email;Fax;InvokeThrough;IsActive;NameOnCard;Notes;ParentId;ParentName;Phone;QBAddRequestAggregate;QBConnectionString;QBConnectionMode;QBRequestId;QBXMLVersion;QBUpdateRequestAggregate;ResaleNumber;SalesRepName;SalesRepId;ShippingAddress;TaxCodeId;TaxCodeName;TaxItemName;TaxItemId;TermsName;TermsId;";
        this._CollectionNames = "";
        // Empty strings mean that no enum type, no explicit default and no child properties are
        // present.
        this._TypeofValues[0] = typeof(String);
        this._EnumeratedTypes[0] = "";
        this._DefaultValues[0] = "";
        this._ChildProperties[0] = "";
        this._TypeofValues[1] = typeof(String);
        this._EnumeratedTypes[1] = "";
        this._DefaultValues[1] = "";
        this._ChildProperties[1] = "";
        this._TypeofValues[2] = typeof(String);
        this._EnumeratedTypes[2] = "";
        this._DefaultValues[2] = "";
        this._ChildProperties[2] = "";
        this._TypeofValues[3] = typeof(String);
        this._EnumeratedTypes[3] = "";
        this._DefaultValues[3] = "";
        this._ChildProperties[3] = "";
        this._TypeofValues[4] = typeof(Int32);
        this._EnumeratedTypes[4] = "";
        this._DefaultValues[4] = "";
        this._ChildProperties[4] = "";
        this._TypeofValues[5] = typeof(String);
        this._EnumeratedTypes[5] = "";
        this._DefaultValues[5] = "";
        this._ChildProperties[5] = "";
        this._TypeofValues[6] = typeof(String);
        this._EnumeratedTypes[6] = "";
        this._DefaultValues[6] = "";
        this._ChildProperties[6] = "";
        this._TypeofValues[7] = typeof(String);
        this._EnumeratedTypes[7] = "";
        this._DefaultValues[7] = "";
        this._ChildProperties[7] = "";
        this._TypeofValues[8] = typeof(String);
        this._EnumeratedTypes[8] = "";
        this._DefaultValues[8] = "";
        this._ChildProperties[8] = "";
        this._TypeofValues[9] = typeof(Int32);
        this._EnumeratedTypes[9] = "";
        this._DefaultValues[9] = "";
        this._ChildProperties[9] = "";
        this._TypeofValues[10] = typeof(Int32);
        this._EnumeratedTypes[10] = "";
        this._DefaultValues[10] = "";
        this._ChildProperties[10] = "";
        this._TypeofValues[11] = typeof(String);
        this._EnumeratedTypes[11] = "";
        this._DefaultValues[11] = "";
        this._ChildProperties[11] = "";
        this._TypeofValues[12] = typeof(String);
        this._EnumeratedTypes[12] = "";
        this._DefaultValues[12] = "";
        this._ChildProperties[12] = "";
        this._TypeofValues[13] = typeof(String);
        this._EnumeratedTypes[13] = "";
        this._DefaultValues[13] = "";
        this._ChildProperties[13] = "";
        this._TypeofValues[14] = typeof(Int32);
        this._EnumeratedTypes[14] = "";
        this._DefaultValues[14] = "";
        this._ChildProperties[14] = "";
        this._TypeofValues[15] = typeof(String);
        this._EnumeratedTypes[15] = "";
        this._DefaultValues[15] = "";
        this._ChildProperties[15] = "";
        this._TypeofValues[16] = typeof(String);
        this._EnumeratedTypes[16] = "";
        this._DefaultValues[16] = "";
        this._ChildProperties[16] = "";
        this._TypeofValues[17] = typeof(String);
        this._EnumeratedTypes[17] = "";
        this._DefaultValues[17] = "";
        this._ChildProperties[17] = "";
        this._TypeofValues[18] = typeof(Boolean);
        this._EnumeratedTypes[18] = "";
        this._DefaultValues[18] = "";
        this._ChildProperties[18] = "";
        this._TypeofValues[19] = typeof(String);
        this._EnumeratedTypes[19] = "";
        this._DefaultValues[19] = "";
        this._ChildProperties[19] = "";
        this._TypeofValues[20] = typeof(String);
        this._EnumeratedTypes[20] = "";
        this._DefaultValues[20] = "";
        this._ChildProperties[20] = "";
        this._TypeofValues[21] = typeof(String);
        this._EnumeratedTypes[21] = "";
        this._DefaultValues[21] = "";
        this._ChildProperties[21] = "";
        this._TypeofValues[22] = typeof(String);
        this._EnumeratedTypes[22] = "";
        this._DefaultValues[22] = "";
        this._ChildProperties[22] = "";
        this._TypeofValues[23] = typeof(String);
        this._EnumeratedTypes[23] = "";
        this._DefaultValues[23] = "";
        this._ChildProperties[23] = "";
        this._TypeofValues[24] = typeof(String);
        this._EnumeratedTypes[24] = "";
        this._DefaultValues[24] = "";
        this._ChildProperties[24] = "";
        this._TypeofValues[25] = typeof(Int32);
        // The only enum-typed entry. Its default "0" matches qmUnknown.
        this._EnumeratedTypes[25] = "CustomerQBConnectionModes";
        this._DefaultValues[25] = "0";
        this._ChildProperties[25] = "";
        this._TypeofValues[26] = typeof(String);
        this._EnumeratedTypes[26] = "";
        this._DefaultValues[26] = "";
        this._ChildProperties[26] = "";
        this._TypeofValues[27] = typeof(String);
        this._EnumeratedTypes[27] = "";
        // The only non-empty string default.
        this._DefaultValues[27] = "1.1";
        this._ChildProperties[27] = "";
        this._TypeofValues[28] = typeof(String);
        this._EnumeratedTypes[28] = "";
        this._DefaultValues[28] = "";
        this._ChildProperties[28] = "";
        this._TypeofValues[29] = typeof(String);
        this._EnumeratedTypes[29] = "";
        this._DefaultValues[29] = "";
        this._ChildProperties[29] = "";
        this._TypeofValues[30] = typeof(String);
        this._EnumeratedTypes[30] = "";
        this._DefaultValues[30] = "";
        this._ChildProperties[30] = "";
        this._TypeofValues[31] = typeof(String);
        this._EnumeratedTypes[31] = "";
        this._DefaultValues[31] = "";
        this._ChildProperties[31] = "";
        this._TypeofValues[32] = typeof(String);
        this._EnumeratedTypes[32] = "";
        this._DefaultValues[32] = "";
        this._ChildProperties[32] = "";
        this._TypeofValues[33] = typeof(String);
        this._EnumeratedTypes[33] = "";
        this._DefaultValues[33] = "";
        this._ChildProperties[33] = "";
        this._TypeofValues[34] = typeof(String);
        this._EnumeratedTypes[34] = "";
        this._DefaultValues[34] = "";
        this._ChildProperties[34] = "";
        this._TypeofValues[35] = typeof(String);
        this._EnumeratedTypes[35] = "";
        this._DefaultValues[35] = "";
        this._ChildProperties[35] = "";
    }
  }
}
