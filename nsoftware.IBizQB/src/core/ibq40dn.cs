using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Ties a contact name to its parts: setting the contact splits it (ibq40l) into salutation,
    /// first name, middle initial and last name.
    /// </summary>
    internal class ibq40dn
    {
        private readonly ibq40a8 contact;
        private readonly ibq40a8 salutation;
        private readonly ibq40a8 firstName;
        private readonly ibq40a8 middleInitial;
        private readonly ibq40a8 lastName;
        internal ibq40dn(ibq40a8 contact, ibq40a8 salutation, ibq40a8 firstName, ibq40a8 middleInitial, ibq40a8 lastName)
        {
            this.contact = contact;
            this.salutation = salutation;
            this.firstName = firstName;
            this.middleInitial = middleInitial;
            this.lastName = lastName;
        }
        internal ibq40n a()
        {
            return contact.a();
        }
        internal void a(ibq40n value)
        {
            contact.b(value);
            ibq40l name = new ibq40l();
            name.b(value ?? ibq40n.a(""));
            salutation.b(name.a());
            firstName.b(name.e());
            middleInitial.b(name.c());
            lastName.b(name.b());
        }
    }
}
