/*
 * Converts a communication-layer paginated list into the core model by copying its paging fields
 * one to one.
 */
using System.Collections.Immutable;
using Communication.Galaxie.Model;
using SyviRen.Core.Model;

namespace SyviRen.Core.Implementation
{
    public static class PaginatedListCoreParser
    {
        public static PaginatedListCore Parse(PaginatedList communicationModel)
        {
            // The source model is kept alongside the copied fields. Items becomes an immutable
            // list, so later changes to the source item list do not show up in the result.
            PaginatedListCore retValue = new PaginatedListCore
            {
                CommunicationModel = communicationModel,
                CurrentPage = communicationModel.CurrentPage,
                HasNext = communicationModel.HasNext,
                HasPrevious = communicationModel.HasPrevious,
                NbrResult = communicationModel.NbrResult,
                Items = communicationModel.Items.ToImmutableList()
            };

            return retValue;
        }
    }
}
