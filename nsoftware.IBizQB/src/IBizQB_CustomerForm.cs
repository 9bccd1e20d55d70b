using System.Windows.Forms;

namespace IBizQB_Customer {
  /// <summary>
  /// The Customer component's About box.
  /// </summary>
  public class IBizQB_CustomerForm : Form {
    public IBizQB_CustomerForm() {
      Text = "About Customer";
    }
  }
}
