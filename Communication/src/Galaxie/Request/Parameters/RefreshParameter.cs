
/*
 * Base for login refresh parameters. Each subclass writes its own fields into the
 * LoginRefreshRequest passed by ref.
 */
namespace Communication.Galaxie.Request.Parameters
{
  internal abstract class RefreshParameter
  {
#region User Methods
    public abstract void FillProto(ref com.cyrodor.galaxie.api.proto.LoginRefreshRequest proto);
#endregion User Methods
  }
}
