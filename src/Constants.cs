/*
 * Holds a flat set of string constants for the maintenance viewer, grouped by prefix: IDCLASSIFY,
 * IDLABEL, IDTITLE, IDBUT, IDMSG and TABPAGE. Each constant's value is the exact text of its own
 * name, so any lookup that takes one of these uses the identifier itself as the key.
 */
namespace MaintenanceViewer
{
    /// <summary>
    /// Only const fields live here, with no state or behaviour, and being internal the class is
    /// visible only within its own assembly.
    /// </summary>
    internal class Constants
    {
        /// <summary>
        /// As with every member here, value and name are identical text; for example IDCLASSIFYGOOD
        /// holds "IDCLASSIFYGOOD".
        /// </summary>
        public const string IDCLASSIFYGOOD = "IDCLASSIFYGOOD";
        public const string IDCLASSIFYBAD = "IDCLASSIFYBAD";
        public const string IDCLASSIFYDOUBT = "IDCLASSIFYDOUBT";

        /// <summary>
        /// The IDLABEL keys run in alphabetical order by name, which keeps a new one easy to place.
        /// </summary>
        public const string IDLABELDATASTATS = "IDLABELDATASTATS";
        public const string IDLABELDATEMRRESULT = "IDLABELDATEMRRESULT";
        public const string IDLABELDATEOLDESTRESULT = "IDLABELDATEOLDESTRESULT";
        public const string IDLABELNRALLRESULTS = "IDLABELNRALLRESULTS";
        public const string IDLABELNRCOMPRIMGS = "IDLABELNRCOMPRIMGS";
        public const string IDLABELNRINVALIDRESULTS = "IDLABELNRINVALIDRESULTS";
        public const string IDLABELNRSEARCHRESULTS = "IDLABELNRSEARCHRESULTS";
        public const string IDLABELNRUNCOMPRIMGS = "IDLABELNRUNCOMPRIMGS";
        public const string IDLABELNRVALIDRESULTS = "IDLABELNRVALIDRESULTS";
        public const string IDLABELSEARCHRESULT = "IDLABELSEARCHRESULT";
        public const string IDLABELSTATECOMPLETE = "IDLABELSTATECOMPLETE";
        public const string IDLABELSTATECREATED = "IDLABELSTATECREATED";
        public const string IDLABELSTATEEVALUATED = "IDLABELSTATEEVALUATED";
        public const string IDLABELSTATEILLEGAL = "IDLABELSTATEILLEGAL";
        public const string IDLABELSTATEINCOMPLETE = "IDLABELSTATEINCOMPLETE";
        public const string IDLABELSTATEPENDING = "IDLABELSTATEPENDING";
        public const string IDLABELUPDATE = "IDLABELUPDATE";

        /// <summary>
        /// The two tab title keys below share their suffixes with the TABPAGE pair at the end of
        /// the class.
        /// </summary>
        public const string IDTITLEMAINWINDOW = "IDTITLEMAINWINDOW";

        public const string IDTITLETABBATCHEXPDEL = "IDTITLETABBATCHEXPDEL";
        public const string IDTITLETABDATASTATE = "IDTITLETABDATASTATE";

        /// <summary>
        /// IDUNEVALUATED heads this block though it lacks the IDBUT prefix; the IDBUT keys after it
        /// run alphabetically.
        /// </summary>
        public const string IDUNEVALUATED = "IDUNEVALUATED";
        public const string IDBUTBATCHCOMPRESS = "IDBUTBATCHCOMPRESS";
        public const string IDBUTBATCHDELETE = "IDBUTBATCHDELETE";
        public const string IDBUTBATCHEXPORT = "IDBUTBATCHEXPORT";
        public const string IDBUTBATCHIMPORT = "IDBUTBATCHIMPORT";
        public const string IDBUTBATCHSTOPCOMPRESS = "IDBUTBATCHSTOPCOMPRESS";
        public const string IDBUTBATCHSTOPEXPORT = "IDBUTBATCHSTOPEXPORT";
        public const string IDBUTBATCHSTOPIMPORT = "IDBUTBATCHSTOPIMPORT";
        public const string IDBUTEVALUATION = "IDBUTEVALUATION";
        public const string IDBUTFROMDATE = "IDBUTFROMDATE";
        public const string IDBUTSEARCH = "IDBUTSEARCH";
        public const string IDBUTSTATES = "IDBUTSTATES";
        public const string IDBUTTODATE = "IDBUTTODATE";

        /// <summary>
        /// Message keys, again in alphabetical order by name.
        /// </summary>
        public const string IDMSGCOMPRESSIMAGES = "IDMSGCOMPRESSIMAGES";
        public const string IDMSGDELETEALLSEARCHRESULTS = "IDMSGDELETEALLSEARCHRESULTS";
        public const string IDMSGEXPORTSEARCHRESULTS = "IDMSGEXPORTSEARCHRESULTS";
        public const string IDMSGIMPORT = "IDMSGIMPORT";
        public const string IDMSGREALLYCANCEL = "IDMSGREALLYCANCEL";
        public const string IDMSGSELECTEXPORTDIR = "IDMSGSELECTEXPORTDIR";
        public const string IDMSGSELECTIMPORTDIR = "IDMSGSELECTIMPORTDIR";

        /// <summary>
        /// The two TABPAGE keys are the only constants whose text does not start with ID.
        /// </summary>
        public const string TABPAGEDATASTATE = "TABPAGEDATASTATE";
        public const string TABPAGEBATCHEXPDEL = "TABPAGEBATCHEXPDEL";
    }
}
