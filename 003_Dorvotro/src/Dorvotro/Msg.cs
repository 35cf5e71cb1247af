namespace Dorvotro
{
  public partial class Msg
  {
  }
}
