/*
 * Describes an organization as a flat JSON object: every property is a string sent under the
 * camelCase key named in its JsonProperty, so dates, capital amounts and codes must already be
 * formatted text. The type has no base class and no request-path attribute, so it serves only as
 * data inside other bodies. [Required] marks fields that a DataAnnotations validator rejects when
 * null or empty. Newtonsoft's serializer does not read that attribute, so the marks matter only
 * where the object is validated before sending.
 */
using Newtonsoft.Json;
using System.ComponentModel.DataAnnotations;

namespace VelraTro.Security.Upstream.GZ.Request
{
    public class BaseOrgModelRequest
    {
        [JsonProperty("orgName")]
        [Required]
        public string OrgName { get; set; }

        [JsonProperty("orgCreditCode")]
        [Required]
        public string OrgCreditCode { get; set; }

        /// <summary>
        /// Optional, unlike the credit code above it; the two codes are separate keys and neither
        /// is filled from the other.
        /// </summary>
        [JsonProperty("orgLicenseRegistCode")]
        public string OrgLicenseRegistCode { get; set; }

        [JsonProperty("legalPersonName")]
        [Required]
        public string LegalPersonName { get; set; }

        [JsonProperty("legalPersonIdCard")]
        [Required]
        public string LegalPersonIdCard { get; set; }

        [JsonProperty("legalPersonPhone")]
        [Required]
        public string LegalPersonPhone { get; set; }

        [JsonProperty("legalPersonDuty")]
        public string LegalPersonDuty { get; set; }

        [JsonProperty("legalPersonProTitle")]
        public string LegalPersonProTitle { get; set; }

        [JsonProperty("orgType")]
        [Required]
        public string OrgType { get; set; }

        [JsonProperty("economyType")]
        public string EconomyType { get; set; }

        [JsonProperty("affiliation")]
        public string Affiliation { get; set; }

        [JsonProperty("operateType")]
        public string OperateType { get; set; }

        /// <summary>
        /// Required but typed as string, so the capital amount goes out as text with whatever units
        /// and decimals the caller chooses; paidinCapital and capitalCurrency below stay optional.
        /// </summary>
        [JsonProperty("registerCapital")]
        [Required]
        public string RegisterCapital { get; set; }

        [JsonProperty("paidinCapital")]
        public string PaidinCapital { get; set; }

        [JsonProperty("capitalCurrency")]
        public string CapitalCurrency { get; set; }

        /// <summary>
        /// This optional registerDate is a different key from the required registDate further down,
        /// so filling only this one leaves the required field empty.
        /// </summary>
        [JsonProperty("registerDate")]
        public string RegisterDate { get; set; }

        [JsonProperty("registerAddressCode")]
        public string RegisterAddressCode { get; set; }

        [JsonProperty("postalCode")]
        [Required]
        public string PostalCode { get; set; }

        [JsonProperty("registerType")]
        public string RegisterType { get; set; }

        [JsonProperty("registerAddress")]
        [Required]
        public string RegisterAddress { get; set; }

        /// <summary>
        /// The laborer person's name, ID card and phone are a required trio alongside the legal
        /// person's, so both people must be supplied for validation to pass.
        /// </summary>
        [JsonProperty("laborerPersonName")]
        [Required]
        public string LaborerPersonName { get; set; }

        [JsonProperty("laborerPersonIdCard")]
        [Required]
        public string LaborerPersonIdCard { get; set; }

        [JsonProperty("laborerPersonPhone")]
        [Required]
        public string LaborerPersonPhone { get; set; }

        [JsonProperty("industry")]
        public string Industry { get; set; }

        [JsonProperty("contactPerson")]
        [Required]
        public string ContactPerson { get; set; }

        [JsonProperty("contactPersonPhone")]
        [Required]
        public string ContactPersonPhone { get; set; }

        [JsonProperty("faxNumber")]
        public string FaxNumber { get; set; }

        [JsonProperty("officeNumber")]
        public string OfficeNumber { get; set; }

        [JsonProperty("officeAddress")]
        [Required]
        public string OfficeAddress { get; set; }

        [JsonProperty("registDate")]
        [Required]
        public string RegistDate { get; set; }

        [JsonProperty("webSite")]
        public string WebSite { get; set; }

        [JsonProperty("email")]
        public string Email { get; set; }

        /// <summary>
        /// The four bank fields are all optional and are sent as given, with no check that account,
        /// branch and affiliation belong together.
        /// </summary>
        [JsonProperty("bankName")]
        public string BankName { get; set; }

        [JsonProperty("bankAccount")]
        public string BankAccount { get; set; }

        [JsonProperty("bankBranchName")]
        public string BankBranchName { get; set; }

        [JsonProperty("bankAffiliated")]
        public string BankAffiliated { get; set; }
    }
}
