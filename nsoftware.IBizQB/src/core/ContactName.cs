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
        internal JavaString getContact()
        {
            return contact.getValue();
        }
        /// <summary>
        /// This replaces all four parts, so parts set before the contact are overwritten; set them
        /// after it to keep them. A null contact is stored as null, but the parser is given an
        /// empty string instead.
        /// </summary>
        internal void setContact(JavaString value)
        {
            contact.setValue(value);
            NameParser name = new NameParser();
            name.parse(value ?? JavaString.of(""));
            salutation.setValue(name.getSalutation());
            firstName.setValue(name.getFirstName());
            middleInitial.setValue(name.getMiddleInitial());
            lastName.setValue(name.getLastName());
        }
    }
}
