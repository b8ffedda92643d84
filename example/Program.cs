/*
 * Builds one contact with work details filled in and the home address and photo left blank, then
 * prints the vCard text from ToString to standard output.
 */
using System;
using MakeVcard;

namespace Example
{
    public class Program
    {
        public static void Main()
        {
            // Department, Photo and the address street and city fields must not be null.
            VCard card = new VCard
            {
                FirstName = "Jane",
                LastName = "Doe",
                MiddleName = "Q",
                Email = "jane.doe@example.com",
                Organization = "Acme",
                Department = "Sales",
                JobTitle = "Manager",
                BusinessPhone = "+1 217 555 0100",
                OrganizationAddressStreet = "1 Main St",
                OrganizationAddressCity = "Springfield",
                OrganizationAddressState = "IL",
                OrganizationAddressPostalCode = "62701",
                OrganizationAddressCountry = "USA",
                HomeAddressStreet = "",
                HomeAddressCity = "",
                Photo = ""
            };
            // Write rather than WriteLine, because the tests show the text already ends with a
            // line break after END:VCARD.
            Console.Write(card.ToString());
        }
    }
}
