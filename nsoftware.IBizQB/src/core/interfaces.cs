using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Receives a record's events: status messages, warnings and errors.
    /// </summary>
    internal interface ibq40ap
    {
        void a(ibq40n message);
        void a(int code, ibq40n description);
        void b(int errorCode, ibq40n description);
    }
    /// <summary>Customer component.</summary>
    internal interface ibq40ey : ibq40ap
    {
    }
    /// <summary>Company component.</summary>
    internal interface ibq40do : ibq40ap
    {
    }
    /// <summary>Employee component.</summary>
    internal interface ibq40dd : ibq40ap
    {
    }
    /// <summary>Deposit component.</summary>
    internal interface ibq40ea : ibq40ap
    {
    }
    /// <summary>Invoice component.</summary>
    internal interface ibq40e : ibq40ap
    {
    }
    /// <summary>Check component.</summary>
    internal interface ibq40ex : ibq40ap
    {
    }
    /// <summary>Owner of a Vendor record.</summary>
    internal interface ibq40cw
    {
    }
    /// <summary>Owner of a VendorCredit record.</summary>
    internal interface ibq40dl
    {
    }
    /// <summary>
    /// Sets the connection mode of a record.
    /// </summary>
    internal interface ibq40eo
    {
        void an(int mode);
    }
}
