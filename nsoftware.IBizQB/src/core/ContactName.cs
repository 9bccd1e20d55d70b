using nsoftware.core.j2cs;
namespace nsoftware.core
{
    /// <summary>
    /// Ties a contact name to its parts: setting the contact splits it (NameParser) into salutation,
    /// first name, middle initial and last name.
    /// </summary>
    internal class ContactName
    {
        private readonly TextField contact;
        private readonly TextField salutation;
        private readonly TextField firstName;
        private readonly TextField middleInitial;
        private readonly TextField lastName;
        internal ContactName(TextField contact, TextField salutation, TextField firstName, TextField middleInitial, TextField lastName)
        {
            this.contact = contact;
            this.salutation = salutation;
            this.firstName = firstName;
            this.middleInitial = middleInitial;
            this.lastName = lastName;
        }
        internal JavaString a()
        {
            return contact.a();
        }
        internal void a(JavaString value)
        {
            contact.b(value);
            NameParser name = new NameParser();
            name.b(value ?? JavaString.of(""));
            salutation.b(name.a());
            firstName.b(name.e());
            middleInitial.b(name.c());
            lastName.b(name.b());
        }
    }
}
