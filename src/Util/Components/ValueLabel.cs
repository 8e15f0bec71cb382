/*
 * Label that shows a float using Format; reading Value parses Text back, so the format must
 * produce text that float.Parse accepts.
 */
using System.Windows.Forms;

namespace Selrelix.Util.Components
{
  public class ValueLabel : Label
  {
    protected string a_osFormatString = "0.0";

    public string Format
    {
      set 
      {
        a_osFormatString = value;
      }
      get { return a_osFormatString; }
    }

    public float Value
    {
      set 
      {
        this.Text = value.ToString(a_osFormatString) ;
      }
      get { return float.Parse(this.Text);} 
    }
  }
}
