/*
 * These xUnit tests check the text that VCard.ToString produces, asserting on whole lines of it.
 * They cover a fully filled card, blank fields that drop or shorten properties, and photo bytes
 * read from a file.
 */
using System;
using MakeVcard;
using Xunit;

namespace MakeVcard.Tests
{
    public class VCardTests
    {
        private static string[] Lines(VCard card)
        {
            // The split uses the platform line break, and a trailing break leaves an empty last
            // element, which the assertions rely on.
            return card.ToString().Split(Environment.NewLine);
        }

        [Fact]
        public void ToStringWritesTheContactAsOneVCard()
        {
            VCard card = new VCard
            {
                FirstName = "First",
                MiddleName = "Middle",
                LastName = "Last",
                Organization = "Acme",
                Department = "Sales",
                OrganizationAddressStreet = "1 Main St",
                OrganizationAddressCity = "Springfield",
                OrganizationAddressState = "IL",
                OrganizationAddressPostalCode = "62701",
                OrganizationAddressCountry = "USA",
                HomeAddressStreet = "2 Elm St",
                HomeAddressCity = "Shelbyville",
                Photo = "photo.jpg",
                Image = new byte[] { 0xFF, 0xD8, 0xFF }
            };

            string[] lines = Lines(card);

            Assert.Equal("BEGIN:VCARD", lines[0]);
            // END:VCARD is second to last because the output ends with a line break.
            Assert.Equal("END:VCARD", lines[lines.Length - 2]);
            Assert.Equal("", lines[lines.Length - 1]);
            Assert.Contains("VERSION:3.0", lines);
            // Only the prefix is matched, since the value of REV is not set from the card's
            // fields.
            Assert.Contains(lines, line => line.StartsWith("REV:"));
            Assert.Contains("N:Last;First;Middle", lines);
            Assert.Contains("FN:First Middle Last", lines);
            Assert.Contains("ORG:Acme (Sales)", lines);
            Assert.Contains("ADR;TYPE=WORK:;;1 Main St;Springfield;IL;62701;USA", lines);
            // The label joins street, city and postal code with literal backslash-n sequences, and
            // the state IL appears only in ADR.
            Assert.Contains("LABEL;TYPE=WORK:1 Main St\\nSpringfield,62701\\nUSA", lines);
            // The bytes FF D8 FF encode in base64 as /9j/, so this line comes from Image, not from
            // photo.jpg.
            Assert.Contains("PHOTO;ENCODING=BASE64;TYPE=JPG:/9j/", lines);
        }

        [Fact]
        public void ToStringLeavesOutWhatBlankFieldsAdd()
        {
            VCard card = new VCard
            {
                Organization = "Acme",
                Department = " ",
                OrganizationAddressStreet = "",
                OrganizationAddressCity = "",
                OrganizationAddressPostalCode = "62701",
                OrganizationAddressCountry = "USA",
                HomeAddressStreet = "",
                HomeAddressCity = "",
                Photo = ""
            };

            string[] lines = Lines(card);

            // A department of only whitespace counts as blank, so no parenthesized part follows
            // Acme.
            Assert.Contains("ORG:Acme", lines);
            // With empty street and city the label starts with its separator, and no comma comes
            // before 62701.
            Assert.Contains("LABEL;TYPE=WORK:\\n62701\\nUSA", lines);
            Assert.DoesNotContain(lines, line => line.StartsWith("PHOTO"));
            // This is the line before END:VCARD, so a missing photo adds no blank line there.
            Assert.NotEqual("", lines[lines.Length - 3]);
        }

        [Fact]
        public void ToStringReadsThePhotoFileWhenNoImageIsSet()
        {
            // The temp file holds the same JPEG start bytes, and Image stays unset so the photo is
            // read from disk.
            string path = System.IO.Path.GetTempFileName();
            System.IO.File.WriteAllBytes(path, new byte[] { 0xFF, 0xD8, 0xFF });
            VCard card = new VCard
            {
                Department = "",
                OrganizationAddressStreet = "",
                OrganizationAddressCity = "",
                HomeAddressStreet = "",
                HomeAddressCity = "",
                Photo = path
            };

            string[] lines = Lines(card);
            // The file is deleted before the assertion, so a failing check does not leave it
            // behind.
            System.IO.File.Delete(path);

            Assert.Contains("PHOTO;ENCODING=BASE64;TYPE=JPG:/9j/", lines);
        }
    }
}
