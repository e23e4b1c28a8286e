namespace TEST_DALI
{
    public partial class Update_LANF : System.Windows.Forms.Form
    {
        public System.Windows.Forms.ProgressBar progressBar1;
        private System.Windows.Forms.OpenFileDialog openFileDialog1;
	}
}
