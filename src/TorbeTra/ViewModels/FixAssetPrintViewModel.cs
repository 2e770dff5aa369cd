/*
 * Groups one vm_FixAssetModel with lists of vm_FixAssetList and vm_PoCancellationList, and holds
 * no logic.
 */
using System.Collections.Generic;
using System.Web;

namespace TorbeTra.ViewModels
{
    public class FixAssetPrintViewModel
    {
        public vm_FixAssetModel FixAssetModel { get; set; }

        public List<vm_FixAssetList> ListFixAsset { get; set; }
        public List<vm_PoCancellationList> ListPoCancellation { get; set; }
    }
}
