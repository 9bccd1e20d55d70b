using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Receives a record's events: status messages, warnings and errors.
    /// </summary>
    internal interface IRecordEvents
    {
        void onStatus(JavaString message);
        void onWarning(int code, JavaString description);
        void onError(int errorCode, JavaString description);
    }
    /// <summary>Customer component.</summary>
    internal interface ICustomerOwner : IRecordEvents
    {
    }
    /// <summary>Company component.</summary>
    internal interface ICompanyOwner : IRecordEvents
    {
    }
    /// <summary>Employee component.</summary>
    internal interface IEmployeeOwner : IRecordEvents
    {
    }
    /// <summary>Deposit component.</summary>
    internal interface IDepositOwner : IRecordEvents
    {
    }
    /// <summary>Invoice component.</summary>
    internal interface IInvoiceOwner : IRecordEvents
    {
    }
    /// <summary>Check component.</summary>
    internal interface ICheckOwner : IRecordEvents
    {
    }
    /// <summary>Owner of a Vendor record.</summary>
    internal interface IVendorOwner
    {
    }
    /// <summary>Owner of a VendorCredit record.</summary>
    internal interface IVendorCreditOwner
    {
    }
    /// <summary>
    /// Sets the connection mode of a record.
    /// </summary>
    internal interface IConnectionMode
    {
        void setConnectionMode(int mode);
    }
}
