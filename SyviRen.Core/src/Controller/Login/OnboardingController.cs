/*
 * Runs the paged onboarding screen. The model's PageList binding builds the pages in the view, and
 * the model's OnAdvance jumps to a page without animation. View button commands become model calls
 * for registration, subscription or completion. Each page change sets whether the header's left
 * navigation item shows, and back steps one page back.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using Android.Webkit;
using SyviRen.Core.Component;
using SyviRen.Core.Logging;
using SyviRen.Core.Model;
using SyviRen.Core.Navigation;
using SyviRen.Core.Resources;
using Cyrodor.UI.Core.API.Behavior;
using Cyrodor.UI.Core.API.Dialog;
using Cyrodor.UI.Core.API.Property.Interface;
using Cyrodor.UI.Core.API.Utils;
using Cyrodor.UI.Core.API.UIElement;

namespace SyviRen.Core.Controller.Login
{
  public class OnboardingController : SKFlowController<OnboardingModel, IOnboardingView>
  {
    private readonly ILogEvents logEvents;

    public OnboardingController(OnboardingModel model, IOnboardingView viewHolder, ControllerConstructorParams constructorParams, ILogEvents logEvents) : base(model, viewHolder, constructorParams)
    {
      PageID = "Page_Onboarding";
      this.logEvents = InstanceHolder.Hold(logEvents);
    }

    public override bool OnBackPressed()
    {
      // Back moves to the previous page with animation and returns true on every path. On the
      // first page the press is therefore consumed without any change and the screen is not left.
      var pageIndex = ViewHolder.PageIndex;
      if (pageIndex > 0)
        ViewHolder.SetPageIndex(pageIndex - 1, true);
      return true;
    }

    protected override void DoBinding(Binding bindingView)
    {
      base.DoBinding(bindingView);
      bindingView.Bind("PageList", () => ViewHolder.InitOnboarding(Model.PageList));
    }

    protected override void OnCreateHeaderComponents()
    {
      // Applies the page-visibility rule once for the current page instead of calling the base
      // header setup. On page 0 this hides the left item from the start.
      OnViewPageChanged(ViewHolder.PageIndex);
    }

    protected override void SetupView()
    {
      base.SetupView();
      Model.OnAdvance += OnAdvance;
      ViewHolder.OnCommand += OnButtonClick;
      ViewHolder.OnPageChanged += OnViewPageChanged;
    }

    private void OnAdvance(int index)
    {
      ViewHolder.SetPageIndex(index, false);
    }

    private void OnButtonClick(OnboardingCommand command)
    {
      switch (command)
      {
        case OnboardingCommand.Next:
          // Next is accepted with no action here. A command outside the four listed cases throws
          // ArgumentOutOfRangeException.
          break;
        case OnboardingCommand.Register:
          Model.ContinueToProductRegistration();
          break;
        case OnboardingCommand.Upgrade:
          // Logs a PressSubscribe event, with this page's id as its Source, before moving to the
          // subscription page.
          logEvents.MakeSimpleLogEvent("PressSubscribe",  new List<ILogEventItem>{ new LogEventStringItem("Source", PageID)});
          Model.ContinueToSubscriptionPage();
          break;
        case OnboardingCommand.Done:
          Model.OnBoardingCompleted();
          break;
        default:
          throw new ArgumentOutOfRangeException(nameof(command), command, null);
      }
    }

    private void OnViewPageChanged(int pageIndex)
    {
      // Page 0 removes the left navigation item with Gone, and any other index shows it.
      HeaderComponents.LeftNavigationItem.Visibility = pageIndex == 0 ? Visibility.Gone : Visibility.Visible;
    }
  }
}
