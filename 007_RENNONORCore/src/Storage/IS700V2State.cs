/*
 * Declares paired store and get methods for S700V2 state: byte-keyed custom EQ names, one custom
 * GamePreset, and success and failure connection counts for P and X. Store methods return bool?
 * and count getters int?, so callers must handle null.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.S700v2;

namespace RENNONOR.Core.Storage
{
    public interface IS700V2State
    {
        /// <summary>
        /// Names travel as a list of pairs rather than a dictionary, so the type itself does not
        /// stop duplicate byte keys.
        /// </summary>
        bool? StoreS700V2CustomEQNames(List<KeyValuePair<byte, string>> names);
        List<KeyValuePair<byte, string>> GetS700V2CustomEQNames();

        bool? StoreS700V2CustomPreset(GamePreset customPreset);
        GamePreset GetS700V2CustomPreset();

        bool? StoreSuccessS700V2PConnections(int connections);
        int? GetSuccessS700V2PConnections();

        bool? StoreSuccessS700V2XConnections(int connections);
        int? GetSuccessS700V2XConnections();

        bool? StoreUnSuccessS700V2PConnections(int unsuccess);
        int? GetUnSuccessS700V2PConnections();

        bool? StoreUnSuccessS700V2XConnections(int unsuccess);
        int? GetUnSuccessS700V2XConnections();
    }
}
