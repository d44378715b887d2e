/*
 * Declares store and get pairs for Viper state: separate game and stream custom EQ lists, an LED
 * colour list, and success and failure connection counts for P and X. Store methods return bool?
 * and count getters return int?, so callers must handle null as well as values.
 */
using System.Collections.Generic;
using RENNONOR.Core.Products;
using RENNONOR.Core.Products.Viper;

namespace RENNONOR.Core.Storage
{
    public interface IViperState
    {
        /// <summary>
        /// Game and stream EQ lists go through separate methods, so storing one leaves the other
        /// untouched by this call.
        /// </summary>
        bool? StoreViperGameCustomEQs(List<RENNONOR.Core.Products.CustomEQ> list);
        List<RENNONOR.Core.Products.CustomEQ> GetViperGameCustomEQs();

        bool? StoreViperStreamCustomEQs(List<RENNONOR.Core.Products.CustomEQ> list);
        List<RENNONOR.Core.Products.CustomEQ> GetViperStreamCustomEQs();

        bool? StoreViperLedColors(List<RENNONOR.Core.Products.Viper.LEDColor> list);
        List<RENNONOR.Core.Products.Viper.LEDColor> GetViperLedColors();

        bool? StoreSuccessViperPConnections(int connections);
        int? GetSuccessViperPConnections();

        bool? StoreSuccessViperXConnections(int conections);
        int? GetSuccessViperXConnections();


        bool? StoreUnSuccessViperPConnections(int connections);
        int? GetUnSuccessViperPConnections();

        bool? StoreUnSuccessViperXConnections(int unsuccess);
        int? GetUnSuccessViperXConnections();
    }
}
