/*
 * Dialog that stores a revision comment in AppVars and then processes the changed file.
 */
using System;
using System.Windows.Forms;

namespace PersVcs
{
    public partial class RevComment : Form
    {
        public RevComment()
        {
            InitializeComponent();
        }

        private void button1_Click(object sender, EventArgs e)
        {
            // Only an exactly empty box gets the fixed fallback comment; whitespace-only text is
            // kept as typed.
            if (txtRev.Text == "")
            {
               
                AppVars.RevisionComment = "Latest ReLoad, Unknown Changes";
               
            }
            else
            {
              
                
                    AppVars.RevisionComment = txtRev.Text;
                
               
                txtRev.Text = "";
                
            }
           // Runs after the comment is stored, so processing sees it.
           WatchDir.ProcessChanges(AppVars.ChangedFile); 
            // Close ends ShowDialog; under Mono, Dispose here would leave the main window disabled.
            this.Close();
        }
    }
}
