/*
 * Opens a party mix by id. Parse fails unless an id segment follows the keyword. For example,
 * party_mix, 7 sets Id to 7, which Execute passes to the party mix navigation.
 */
using System.Collections.Generic;
using SyviRen.Core.Navigation;

namespace SyviRen.Core.DeepLink
{
    public class DeepLinkPartyMix : DeepLinkAction
    {
        public DeepLinkPartyMix(ICommandManager commandManager) : base(commandManager)
        {

        }
        public override DeepLinkActionType ActionType { get; } = DeepLinkActionType.PartyMix;
        public string Id { get; private set; }
        public override void Execute()
        {
            CommandManager.NavigateToPartyMix(Id);
        }

        public override bool Parse(string[] segments, Dictionary<string, string> paramDict)
        {
            if (segments.Length <= 1)
                return false;

            Id = segments[1];
            return true;
        }
    }
}
