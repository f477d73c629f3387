/*
 * Defines the contracts the option selector binds to: named options with IDs, and master-detail ID
 * pairs whose detail IDs mark which options are in use.
 */
using System.Collections.Generic;

namespace LBInGrid
{
    // available options
    public interface INameIDPair
    {
        int ID    // IDNiceName
        {
            get;
            set;
        }

        string Name
        {
            get;
            set;
        }

        /// <summary>
        /// Both methods decide by comparing each option's ID with the detail IDs of the given
        /// pairs.
        /// </summary>
        List<INameIDPair> GetFreeOptions(List<INameIDPair> lAvail, List<IIDMasterIDDetailPair> lI);
        List<INameIDPair> GetUsedOptions(List<INameIDPair> lAvail, List<IIDMasterIDDetailPair> lI);
    }

    // usedoptions

    public interface IIDMasterIDDetailPair  // IDThisIDOther
    {
        int IDMaster
        {
            get;
            set;
        }
        int IDDetail
        {
            get;
            set;
        }
    }
}
