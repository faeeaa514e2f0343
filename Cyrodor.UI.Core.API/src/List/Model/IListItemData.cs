/*
 * Disposable list item data: an id, an enabled flag, an integer item type, a primary action and a
 * read-only reuse flag.
 */
using System;

namespace Cyrodor.UI.Core.API.List.Model
{
    public interface IListItemData : IDisposable
    {
        string Id { get; set; }
        bool IsEnabled { get; set; }
        int ItemType { get; set; }
        Action<Object> PrimaryAction { get; set; }

        bool Reusable { get; }
    }
}
