/*
 * Converts a communication-layer PaginatedList into a PaginatedListCore. It copies the paging
 * fields, keeps a reference to the source model, and snapshots Items as an immutable list.
 */
using System.Collections.Immutable;

using Communication.Galaxie.Model;

using SyviRen.Core.Model;

namespace SyviRen.Core
{
  public static class PaginatedListCoreParser
  {
    public static PaginatedListCore Parse(PaginatedList communicationModel)
    {
      // ToImmutableList copies Items, so later edits to the source list do not reach the core
      // model.
      var coreModel = new PaginatedListCore()
      {
        CommunicationModel = communicationModel,

        CurrentPage = communicationModel.CurrentPage,
        HasNext = communicationModel.HasNext,
        HasPrevious = communicationModel.HasPrevious,
        NbrResult = communicationModel.NbrResult,

        Items = communicationModel.Items.ToImmutableList()
      };

      return coreModel;
    }
  }
}
