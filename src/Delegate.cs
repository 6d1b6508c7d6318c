/*
 * Defines two delegate types with matching methods that write to WinForms controls: one appends
 * text to a TextBox while skipping empty messages, the other adds a string array as one ListView
 * row.
 */
using System;
using System.Windows.Forms;

namespace RosApiUM.Olt
{
/// <summary>
/// Description of Delegate.
/// </summary>
public class Delegate
{
	public delegate void UpdateTxt(TextBox rt, string msg);//委托
	public Delegate.UpdateTxt updateTxt;
	
	public void UpdateTxtMethod(TextBox rt, string msg)
	{
		if(msg == "")
			return ;
		rt.AppendText(msg);
	}
	
	public delegate void UpdateListViewTxt(ListView rt,string[] msg);
	public Delegate.UpdateListViewTxt updatelistviewtext;
	
	public void UpdateListViewTxtMethod(ListView rt, string[] msg)
   {
   		rt.Items.Add(new ListViewItem(msg));
   }
}
}
