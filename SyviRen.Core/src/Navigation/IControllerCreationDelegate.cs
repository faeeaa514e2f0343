/*
 * Declares a factory that creates a controller of type T. The constraint limits T to reference
 * types implementing ISKController, so callers get a typed controller without casting.
 */
using System.Runtime.CompilerServices;
using Communication.Galaxie;
using Communication.Galaxie.Request.Parameters;
using SyviRen.Core.Controller;
using SyviRen.Core.Controller.CellController;
using SyviRen.Core.Controller.Login;
using SyviRen.Core.Filter;
using SyviRen.Core.Model;
using SyviRen.Core.Navigation.Flow;
using SyviRen.Core.View.CellView;
using SyviRen.Core.View.Login;
using Cyrodor.UI.Core.API.Controller;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Navigation
{
    public interface IControllerCreationDelegate
    {
        T CreateController<T>() where T : class, ISKController;
    }
}
