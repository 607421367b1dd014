namespace TelroVo.Models
{
using System.Drawing;

/// <summary>
/// Summary description for GirdColumn.
/// </summary>
public class GirdColumn
{
	/// <summary>
	/// To get or set Name of the table Column.
	/// </summary>
	public string ColumnName { get; set; }
	/// <summary>
	/// To get or set Type of the table Column.
	/// </summary>
	public int  ColumnType{ get; set; }
	/// <summary>
	/// To get or set  Displaying Caption for the table Column.
	/// </summary>
	public string ColumnCaption{ get; set; }
	/// <summary>
	/// To get or set   Columnwidth  of the table Column.
	/// </summary>
	public int ColumnWidth { get; set; }
	/// <summary>
	/// To get or set  Visiblity  of the table Column.
	/// </summary>
	public bool ColumnVisible {get; set;}
	/// <summary>
	/// To get or set the Column formatstring for displaying Value in table.
	/// </summary>
	public string FormatString{ get; set; }
	/// <summary>
	///  To get or set the Background color of the table Column.
	/// </summary>
	public Color ColumnBackColor { get; set; }
	/// <summary>
	///  To get or set the Column agggregate function for the table Column.This is used only at design time.
	/// </summary>
	public int AggregateFunction { get; set; }
	/// <summary>
	/// To get or set the Text Align for the table Column.
	/// </summary>
	public ContentAlignment? TextAlign { get; set; }
	/// <summary>
	/// To get or set/hide/show the Headerr of the table Column.
	/// </summary>
	public bool ShowHeader { get; set; }
	/// <summary>
	/// To get or set he Child table Row Index on Master-detail Reference .
	/// </summary>
	public int ChildRowIndex { get; set; }
	/// <summary>
	/// To get or set the Child table Column Index on Master-detail Reference.
	///  </summary>
	public int ChildColIndex { get; set; }

	/// <summary>
	/// To get or set  spanning columns of Child table..
	/// </summary>
	public int ChildSpanCol { get; set; }

	/// <summary>
	/// Constructor of the class
	/// </summary>
	public GirdColumn()
	{
		ColumnName = "";
		ColumnCaption = "";
		// A new column is 80 wide unless it is resized.
		ColumnWidth =80;
		FormatString ="";
		// Left-middle is the default, so a column with no alignment set still renders
		// consistently; the property is nullable, so callers may clear it to null afterwards.
		TextAlign = ContentAlignment.MiddleLeft;
		// Color.Empty means no background colour has been chosen, so code that reads this should
		// treat it as "keep the grid's own colour".
		ColumnBackColor = Color.Empty;
		// Zero is the default aggregate function value, and it is only meaningful at design time.
		AggregateFunction = 0;
		ColumnVisible = true;
		ShowHeader = true;
		// The child row index, column index and span all start at zero, so a column that never
		// sets them sits at the first cell of the child table.
		ChildRowIndex = 0; ChildColIndex = 0;ChildSpanCol =0; 
	}
}
}
