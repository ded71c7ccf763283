/*
 * Shows an XML self-test report as a fully expanded tree. SelfTestResults clears the view and
 * hands the root element to AddNode, which recurses through child elements and builds one tree
 * node per element; node kinds other than elements, text and CDATA, such as comments, are skipped.
 */
using System.Windows.Forms;
using System.Xml;

namespace BranoRex.Menu.Tester
{
    public partial class frmSelfTestResultsViewer : Form
    {
        public frmSelfTestResultsViewer()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Fills the tree with the document's elements: each node shows the element name, its
        /// attributes and its own text, e.g. "Test name=Relay K1: PASS".
        /// </summary>
        public void SelfTestResults(XmlDocument xmlDocument)
        {
            // Repainting is held off until EndUpdate, so the tree is not redrawn once per added
            // node.
            tvResults.BeginUpdate();
            tvResults.Nodes.Clear();
            // A document with no root element leaves the tree empty.
            if (xmlDocument.DocumentElement != null)
            {
                tvResults.Nodes.Add(AddNode(xmlDocument.DocumentElement));
            }
            tvResults.ExpandAll();
            tvResults.EndUpdate();
        }

        private TreeNode AddNode(XmlElement element)
        {
            string text = element.Name;
            foreach (XmlAttribute attribute in element.Attributes)
            {
                text += " " + attribute.Name + "=" + attribute.Value;
            }

            TreeNode treeNode = new TreeNode();
            // Each text or CDATA child adds its own ": value" suffix, so an element with text on
            // both sides of a child element gets two suffixes.
            foreach (XmlNode child in element.ChildNodes)
            {
                if (child is XmlElement childElement)
                    treeNode.Nodes.Add(AddNode(childElement));
                else if (child is XmlText || child is XmlCDataSection)
                    text += ": " + child.Value.Trim();
            }
            // The label is set only after the loop, because text children still extend it there.
            treeNode.Text = text;
            return treeNode;
        }
    }
}
