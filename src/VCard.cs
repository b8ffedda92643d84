/*
 * Builds a vCard 3.0 text block for one contact from plain string properties. ToString writes each
 * property line in a fixed order between BEGIN and END, joining field values as they are without
 * escaping. A line is written even when its field is empty. Department, both address streets and
 * cities, and Photo are trimmed, so they must not be null; other null fields just add nothing to
 * their lines. A non-blank Photo adds a Base64 image taken from Image or from the file that Photo
 * names.
 */
using System;
using System.Text;

namespace MakeVcard
{
    /// <summary>
    /// Every property starts as null, so a new instance must have the trimmed fields set to strings
    /// before ToString is called.
    /// </summary>
    public class VCard
    {

        #region GlobalVariables
        public string FirstName { get; set; }
        public string LastName { get; set; }
        public string FullName { get; set; }
        public string NickName { get; set; }
        public string Birthday { get; set; }
        public string PersonalHomePage { get; set; }
        public string Email { get; set; }
        public string JobTitle { get; set; }
        public string Organization { get; set; }
        public string OrganizationAddress { get; set; }
        public string OrganizationAddressStreet { get; set; }
        public string OrganizationAddressPostalCode { get; set; }
        public string OrganizationAddressCity { get; set; }
        public string OrganizationAddressState { get; set; }
        public string OrganizationAddressCountry { get; set; }

        public string BFax { get; set; }
        public string BusinessHomePage { get; set; }
        public string BusinessPhone { get; set; }
        public string Department { get; set; }

        public string HomeAddress { get; set; }
        public string HomeAddressCity { get; set; }
        public string HomeAddressCountry { get; set; }
        public string HomeAddressPostalCode { get; set; }
        public string HomeAddressState { get; set; }
        public string HomeAddressStreet { get; set; }

        public string HomeFaxNumber { get; set; }
        public string HomeTelephoneNumber { get; set; }
        public string MiddleName { get; set; }
        public string MobileNumber { get; set; }
        public string Title { get; set; }
        public string Note { get; set; }
        public string Email1 { get; set; }
        public string Email2 { get; set; }
        public string Photo { get; set; }
        public byte[] Image { get; set; }
        #endregion

        // Returns a VCARD string
        public override string ToString()
        {
            // These are the separators between city and postal code in the LABEL lines; trimming
            // leaves both unchanged.
            string CommaAddress = ",";
            string NoCommaAddress = "";
            StringBuilder vCard = new StringBuilder();

            vCard.AppendLine("BEGIN:VCARD");
            vCard.AppendLine("VERSION:3.0");
            // REV uses today's date in the current culture's short date format, so the text
            // depends on machine settings.
            vCard.AppendLine("REV:" + System.DateTime.Today.ToShortDateString());
            // Family, given and middle name are joined by semicolons, e.g. Doe, Jane, Q gives
            // "N:Doe;Jane;Q".
            vCard.AppendLine("N:" + this.LastName + ";" + this.FirstName + ";" + this.MiddleName);
            // Parts are joined by single spaces, so an empty middle name leaves two spaces, as in
            // "Jane  Doe".
            vCard.AppendLine("FN:" + this.FirstName + " " + this.MiddleName + " " + this.LastName);
            vCard.AppendLine("NICKNAME:" + this.NickName);
            vCard.AppendLine("BDAY:" + this.Birthday);
            // A non-blank department is put in parentheses after the organization, e.g. "ORG:Acme
            // (Sales)"; a whitespace-only department counts as blank.
            if (this.Department.Trim().Length > 0)
            {
                vCard.AppendLine("ORG:" + this.Organization + " (" + this.Department + ")");
            }
            else
            {
                vCard.AppendLine("ORG:" + this.Organization);
            }

            vCard.AppendLine("TITLE:" + this.JobTitle);
            vCard.AppendLine("TEL;TYPE=WORK;VOICE:" + this.BusinessPhone);
            vCard.AppendLine("TEL;TYPE=WORK;FAX:" + this.BFax);
            vCard.AppendLine("URL;TYPE=work:" + this.BusinessHomePage);
            vCard.AppendLine("EMAIL;TYPE=PREF;INTERNET:" + this.Email);
            vCard.AppendLine("EMAIL;TYPE=HOME;PREF=1:" + this.Email1);
            vCard.AppendLine("EMAIL;TYPE=WORK;PREF=1:" + this.Email2);
            // The two leading semicolons leave the first two ADR parts empty, before street, city,
            // state, postal code and country.
            vCard.AppendLine("ADR;TYPE=WORK:" + ";" + ";" + OrganizationAddressStreet + ";" + OrganizationAddressCity + ";" + OrganizationAddressState + ";" + OrganizationAddressPostalCode + ";" + OrganizationAddressCountry);

            // With both street and city blank, city and postal code are joined with no comma;
            // otherwise a comma goes between them, e.g. "Main St\nSpringfield,12345\nUS". State is
            // left out of the label.
            if (OrganizationAddressStreet.Trim() == string.Empty && OrganizationAddressCity.Trim() == string.Empty)
            {
                // LABEL values separate their parts with an escaped line break (backslash and n),
                // so each label stays on one line of the output.
                vCard.AppendLine("LABEL;TYPE=WORK:" + OrganizationAddressStreet + "\\n" + OrganizationAddressCity + NoCommaAddress.Trim() + OrganizationAddressPostalCode + "\\n" + OrganizationAddressCountry);
            }
            else
            {
                vCard.AppendLine("LABEL;TYPE=WORK:" + OrganizationAddressStreet + "\\n" + OrganizationAddressCity + CommaAddress.Trim() + OrganizationAddressPostalCode + "\\n" + OrganizationAddressCountry);
            }
            vCard.AppendLine("TEL;TYPE=HOME;VOICE:" + this.HomeTelephoneNumber);
            vCard.AppendLine("TEL;TYPE=CELL;VOICE:" + this.MobileNumber);
            vCard.AppendLine("TEL;TYPE=HOME;FAX:" + this.HomeFaxNumber);
            vCard.AppendLine("URL;TYPE=HOME:" + this.PersonalHomePage);
            vCard.AppendLine("ADR;TYPE=HOME:" + ";" + ";" + HomeAddressStreet + ";" + HomeAddressCity + ";" + HomeAddressState + ";" + HomeAddressPostalCode + ";" + HomeAddressCountry);

            // Same comma rule as the work label, applied to the home address fields.
            if (HomeAddressStreet.Trim() == string.Empty && HomeAddressCity.Trim() == string.Empty)
            {
                vCard.AppendLine("LABEL;TYPE=HOME:" + HomeAddressStreet + "\\n" + HomeAddressCity + NoCommaAddress.Trim() + HomeAddressPostalCode + "\\n" + HomeAddressCountry);
            }
            else
            {
                vCard.AppendLine("LABEL;TYPE=HOME:" + HomeAddressStreet + "\\n" + HomeAddressCity + CommaAddress.Trim() + HomeAddressPostalCode + "\\n" + HomeAddressCountry);
            }


            vCard.AppendLine("NOTE:" + this.Note);
            // A blank or whitespace-only Photo skips the photo lines entirely.
            if (this.Photo.Trim().Length > 0)
            {
                // The image data is Base64 encoded: the Image byte array when it is set, else the
                // bytes of the image file that Photo names.
                byte[] ImageByteData = this.Image ?? System.IO.File.ReadAllBytes(this.Photo);
                // TYPE=JPG is written whatever format the bytes are in, and the whole Base64 text
                // goes on one line.
                vCard.AppendLine("PHOTO;ENCODING=BASE64;TYPE=JPG:" + Convert.ToBase64String(ImageByteData));
                vCard.AppendLine(string.Empty);
            }
            vCard.AppendLine("END:VCARD");
            // AppendLine ends each line with Environment.NewLine, so the line endings follow the
            // platform.
            return vCard.ToString();
        }
    }
}
