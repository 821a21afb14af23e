/*
 * A Windows Forms base class with an overridable completion event and empty virtual Run and
 * OnCompleted hooks for subclasses to fill in.
 */
using System.Windows.Forms;

namespace AsynchTask
{
    public delegate void OnTaskCompleted();
    public class IFormAsyncHolder : Form
    {
        public virtual event OnTaskCompleted TaskCompleted;

        public virtual void Run()
        {

        }

        public virtual void OnCompleted()
        {

        }
    }
}
