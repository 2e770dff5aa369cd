/*
 * Bundles single LANNEDOR_FLEET_VEHICLE_ISSUE, LANNEDOR_TRIPSHEET_ADVEXP, Lannedor_Fleet_Triprule,
 * Lannedor_Fleet_CheckList_hdr and PaymentControl objects with three lists. None is created here,
 * so each starts null.
 */
using JalleRel.Models;
using JalleRel.ViewModels;
using System.Collections.Generic;

namespace TorbeTra.ViewModels
{
    public class TripOpen
    {
        public LANNEDOR_FLEET_VEHICLE_ISSUE WFVI { get; set; }
        public LANNEDOR_TRIPSHEET_ADVEXP WTSA { get; set; }
        public List<VW_Fleet_CheckList_Module> ListFCM { get; set; }
        public List<LANNEDOR_FLEET_TRIPSHEET_FUEL_SLIPNO> ListFuelSlipNo { get; set; }
        public Lannedor_Fleet_Triprule WFTP { get; set; }
        public Lannedor_Fleet_CheckList_hdr WFCLH { get; set; }
        public List<Lannedor_Fleet_CheckList_Detail> ListCheckListDetail { get; set; }
        public PaymentControl PC { get; set; }
    }
}
