using JalleRel.Models;

namespace TorbeTra.ViewModels
{
    /// <summary>
    /// Driver master entry: the driver row and the driver's document checklist row.
    /// </summary>
    public class DriverViewModel
    {
        public LANNEDOR_FLEET_DRIVERMST WFDM { get; set; }
        public LANNEDOR_FLEET_DRIVER_DOCDET WFDDD { get; set; }
    }
}
