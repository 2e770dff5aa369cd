/*
 * Holds one docket header as a flat row. It covers identifiers, payment basis, origin and
 * destination, service and flag fields, weights and packages, two party contact groups, and
 * insurance and tax fields. Most flags are strings rather than bools, so each is compared as text.
 * DOCKDT, CDELDT and insupldt are non-nullable and read DateTime.MinValue when unset.
 */
using System;
using System.Collections.Generic;

namespace OBLELIN.Models
{
    /// <summary>
    /// Docket (consignment note) header row.
    /// </summary>
    public class LanneDor_Master_Docket
    {
        public DateTime DOCKDT { get; set; }
        public string DOCKNO { get; set; }
        /// <summary>
        /// ddmmyydockdt is a separate string beside DOCKDT and is not derived from it here, so the
        /// two can differ if only one of them is set.
        /// </summary>
        public string ddmmyydockdt { get; set; }
        public string PARTY_CODE { get; set; }
        public string bacode { get; set; }
        public string PAYBAS { get; set; }
        public string ORGNCD { get; set; }
        public string DESTCD { get; set; }
        public string company_code { get; set; }
        public string party_as { get; set; }
        public string stax_exmpt_yn { get; set; }
        public string DOCTYP { get; set; }
        public string risktype { get; set; }
        public string editinfo { get; set; }
        public string TRN_MOD { get; set; }
        public string Service_Class { get; set; }
        public string ftltype { get; set; }
        public string Pickup_Dely { get; set; }
        public string from_loc { get; set; }
        public string to_loc { get; set; }
        public string PKGSTY { get; set; }
        public string PRODCD { get; set; }
        public string spl_svc_req { get; set; }
        /// <summary>
        /// These flag members are strings, so a check such as equality with a marker value is case-
        /// and content-sensitive, and an unset flag is null rather than false.
        /// </summary>
        public string flagvolumetric { get; set; }
        public string flagcoddod { get; set; }
        public string flagoda { get; set; }
        public string flaglocal { get; set; }
        public string loadtype { get; set; }
        public string businesstype { get; set; }
        public string flagdacc { get; set; }
        public string flagpermit { get; set; }
        public string flagmultipickup { get; set; }
        public string industry { get; set; }
        public string sourcedockno { get; set; }
        public string flagmultidelivery { get; set; }
        public string flaghdayadded { get; set; }
        /// <summary>
        /// CHRGWT and ACTUWT are independent decimals with no rule linking them here, and PKGSNO is
        /// an int that reads 0 when unset.
        /// </summary>
        public decimal CHRGWT { get; set; }
        public decimal ACTUWT { get; set; }
        public int PKGSNO { get; set; }
        public string fincmplbr { get; set; }
        public DateTime CDELDT { get; set; }
        /// <summary>
        /// The CSGE and CSGN groups have matching members of the same types, so a mix-up between
        /// them still compiles.
        /// </summary>
        public string CSGEADDR { get; set; }
        public string CSGECD { get; set; }
        public string CSGENM { get; set; }
        public string CSGECity { get; set; }
        public string CSGEPinCode { get; set; }
        public string csgemobile { get; set; }
        public string CSGNCD { get; set; }
        public string CSGNNM { get; set; }
        public string CSGNADDR { get; set; }
        public string CSGNCity { get; set; }
        public string CSGNPinCode { get; set; }
        public string csgnmobile { get; set; }
        public string insupl { get; set; }
        /// <summary>
        /// insupldt is non-nullable, so a docket with no insupl value still carries
        /// DateTime.MinValue here.
        /// </summary>
        public DateTime insupldt { get; set; }
        public decimal tot_modvat { get; set; }
        /// <summary>
        /// tot_covers is a string, while tot_modvat is a decimal that reads 0 when unset.
        /// </summary>
        public string tot_covers { get; set; }
        public string ctr_no { get; set; }
        public string privatemark { get; set; }
        public string tpnumber { get; set; }
    }
}
