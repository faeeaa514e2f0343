/*
 * Fallback for links that no other action handles. Parse always fails. Execute goes back to the
 * root and then opens the stored link externally, with Link set by whoever creates the action.
 */
using System.Collections.Generic;
using SyviRen.Core.Navigation;

namespace SyviRen.Core.DeepLink
{
    public class DeepLinkUnknown : DeepLinkAction
    {
        public DeepLinkUnknown(ICommandManager commandManager) : base(commandManager)
        {
        }

        public override DeepLinkActionType ActionType => DeepLinkActionType.Unknown;
        public string Link { get; set; }

        public override void Execute()
        {
            CommandManager.GoBackToRoot();
            CommandManager.GoToExternalLink(Link);
        }

        public override bool Parse(string[] segments, Dictionary<string, string> paramDict)
        {
            return false;
        }
    }
}
