/*
 * Extension methods for delegates and TreeViews. Saving takes the node list, records each
 * descendant's image indexes and expanded state in a TreeNodeInfo tag, serialises the list with
 * BinaryFormatter and compresses it, with optional encryption. Loading reverses these steps
 * through VersionDeserializer and reapplies the recorded state. A separate path writes the node
 * text as an indented plain-text outline.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Serialization.Formatters.Binary;
using System.Windows.Forms;

namespace Utilz
{
   public static class Extensions
    {
       /// <summary>
       /// Delegate to Thrown where needed Exceptions are back to C#
       /// </summary>
       /// <param name="method"></param>
       /// <param name="args"></param>
       /// <returns></returns>
       public static object InvokeC(this Delegate method, params object[] args)
       {
           Exception thrown = null;
           object returnValue = null;
           // DynamicInvoke wraps exceptions from the target in TargetInvocationException;
           // rethrowing the inner one lets callers catch the original type, though its stack trace
           // starts again here.
           try
           {
               returnValue = method.DynamicInvoke(args);
           }
           catch (TargetInvocationException tiex)
           {
               thrown = tiex.InnerException;
           }

           if (thrown != null)
           {
               throw thrown;
           }

           return returnValue;
       }

      
       #region TreeView
       /// <summary>
       /// Distinct compares TreeNode by reference, so only the same node object is dropped, not
       /// nodes with equal text; first appearances keep their order.
       /// </summary>
       public static void AddDistinct(this List<TreeNode> nodelist, List<TreeNode> nodelistin)
       {
           nodelist.AddRange(nodelistin);
           List<TreeNode> distinct = nodelist.Distinct().ToList();
           nodelist.Clear();
           nodelist.AddRange(distinct);

       }
       public static List<TreeNode> GetAllNodes(this TreeView tree)
       {
           var nodes = tree.Nodes.Cast<TreeNode>();
           // Deeper nodes come before their parents. For example, root A with child B and
           // grandchild C gives C, B, A; the TreeNode overload called on A gives C, B and leaves A
           // out.
           return nodes.SelectMany(x => GetNodes(x)).Concat(nodes).ToList();
       }
       public static List<TreeNode> GetAllNodes(this TreeNode treenode)
       {
           var nodes = treenode.Nodes.Cast<TreeNode>();
           return nodes.SelectMany(x => GetNodes(x)).Concat(nodes).ToList();
       }

       private static IEnumerable<TreeNode> GetNodes(TreeNode node)
       {
           var nodes = node.Nodes.Cast<TreeNode>();
           return nodes.SelectMany(x => GetNodes(x)).Concat(nodes);
       }

       /// <summary>
       /// Only the descendants of each given node are recorded, since GetAllNodes on a node leaves
       /// the node itself out. A non-null tag of another type is replaced, TagInfo creates missing
       /// tags, and a failure on one node is ignored.
       /// </summary>
       private static void SetImageIndexTagInfo(ref List<TreeNode> treeNodes)
       {
           foreach (TreeNode tn in treeNodes)
           {
               var nodes = tn.GetAllNodes().ToList();
               foreach (TreeNode node in nodes)
               {
                   try
                   {
                       if (node.Tag != null)
                       {
                           if (!(node.Tag is TreeNodeInfo))
                               node.Tag = new TreeNodeInfo();
                       }
                       TagInfo(node).ImageIndex = node.ImageIndex;
                       TagInfo(node).SelectedImageIndex = node.SelectedImageIndex;
                       TagInfo(node).Expanded = node.IsExpanded;
                   }
                   catch (Exception ) { }
               }
           }
       }

       /// <summary>
       /// Applies the same descendant-only scope; Expand is called only where the tag says
       /// expanded, and other nodes keep their current state.
       /// </summary>
       private static void GetImageIndexTagInfo(ref TreeNode[] treeNodes)
       {
           for (int i = 0; i < treeNodes.Length; i++)
           {
               var nodes = treeNodes[i].GetAllNodes().ToList();

               foreach (TreeNode node in nodes)
               {
                   node.ImageIndex = TagInfo(node).ImageIndex;
                   node.SelectedImageIndex = TagInfo(node).SelectedImageIndex;
                   if (TagInfo(node).Expanded)
                       node.Expand();
               }
           }

       }

       public static void SaveTreeNodes(this TreeNode node, string filename, string password = "")
       {
           // The clone goes into a throwaway TreeView so that the collection overload can be
           // reused without touching the node's own tree.
           TreeView tree = new TreeView { Nodes = { (TreeNode)node.Clone() } };
           SaveTreeNodes(tree.Nodes, filename, password);
           tree.Dispose();
       }
       /// <summary>
       /// this saves the nodes from any treeview, in a nodes file
       /// </summary>
       /// <param name="nodes"></param>
       /// <param name="filename"></param>
      public static void SaveTreeNodes(this TreeNodeCollection nodes, string filename, string password = "")
       {
           // The nodes' own tags are put back after the save, which stores TreeNodeInfo tags.
           var tags = nodes.Cast<TreeNode>().SelectMany(n => n.GetAllNodes()).ToDictionary(n => n, n => n.Tag);
           try
           {
               BinaryFormatter bf = new BinaryFormatter();
               List<TreeNode> treeNodes = nodes.Cast<TreeNode>().ToList();
               SetImageIndexTagInfo(ref treeNodes);
               MemoryStream ms = new MemoryStream();
               bf.Serialize(ms, treeNodes);

               byte[] sByte = null;
               // The data is always compressed without a password; a password adds a separate
               // EncDec layer over the compressed block, which LoadTree removes before
               // decompressing.
               if (password == "")
                   sByte = Compression.CompressBytes(ms.ToArray(), "");
               else
                   sByte = EncDec.Encrypt(Compression.CompressBytes(ms.ToArray(), ""), password);

               System.IO.File.WriteAllBytes(filename, sByte);

               ms.Dispose();
               GC.Collect();
           }
           finally
           {
               foreach (var tag in tags)
                   tag.Key.Tag = tag.Value;
           }
       }

       public static void SaveTree(this TreeView tree, string filename, string password = "")
       {
           SaveTreeNodes(tree.Nodes, filename, password);
       }
       public static void LoadTree(this TreeView tree, string filename, string password = "")
       {
           TreeNode[] nodes = LoadTree(filename, password);
           tree.Nodes.Clear();
           tree.Nodes.AddRange(nodes);
       }
 
       public static TreeNode[] LoadTree(string filename, string password = "")
       {
           TreeNode[] nodes = new TreeNode[0];
           // A missing or unreadable file, or a wrong password, throws to the caller.
           byte[] sByte;
           if (password == "")
               sByte = Compression.DecompressBytes(System.IO.File.ReadAllBytes(filename), "");
           else
               sByte = Compression.DecompressBytes(EncDec.Decrypt(System.IO.File.ReadAllBytes(filename), password), "");

           MemoryStream ms = new MemoryStream(sByte);
           VersionDeserializer bi = new VersionDeserializer();
           BinaryFormatter bf = new BinaryFormatter();
           bf.Binder = bi;
           // The binder limits which types can be created from the file; the cast expects the
           // List<TreeNode> written by SaveTreeNodes.
           nodes = ((IEnumerable<TreeNode>)bf.Deserialize(ms)).ToArray();
           GetImageIndexTagInfo(ref nodes);
           ms.Dispose();
           password = Guid.NewGuid().ToString();
           GC.Collect();
           return nodes;

       }

       /// <summary>
       /// Creates a TreeNodeInfo on first access so that callers can set fields directly; a tag of
       /// another type gives null, and the caller's member access then throws.
       /// </summary>
       public static TreeNodeInfo TagInfo(this TreeNode tn)
       {
           if (tn.Tag == null)
           {
               tn.Tag = new TreeNodeInfo();
           }
           return tn.Tag as TreeNodeInfo;
       }
       #endregion

       public static void SaveTreeAsText(this TreeView tree, string filename)
       {
           SaveAsText(tree.Nodes, filename);
       }


       public static void SaveAsText(this TreeNodeCollection nodes, string filename)
       {

           using (System.IO.StreamWriter file = new System.IO.StreamWriter(filename))
           {
               foreach (TreeNode treeNode in nodes)
               {
                   WriteRecursive(file, treeNode);
               }
               file.Close();
           }

       }
       private static void WriteRecursive(
   System.IO.StreamWriter writer,
   TreeNode treeNode)
       {
           // Indents each line by one space per level; for example, a grandchild of a root node
           // (Level 2) gets two leading spaces.
           string Header = "".PadRight(treeNode.Level);

           writer.WriteLine(Header + treeNode.Text);
           foreach (TreeNode tn in treeNode.Nodes)
           {
               WriteRecursive(writer, tn);
           }
       }
    }
}
