/*
 * Holds one record of fifty-two values as a plain data carrier with no logic of its own: each
 * private field is read and written through exactly one public property whose accessors just
 * return or assign it, with no validation, conversion or change notification. Every property
 * carries [DataMember] inside a [DataContract] class, so DataContractSerializer reads and writes
 * all of them by property name, while [Serializable] lets field-based formatters such as
 * BinaryFormatter write the private fields under their own names. No member depends on another, so
 * properties may be set in any order; a new instance starts with null strings and dates, zero
 * numbers and false flags.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.Serialization;

namespace Tiger.MiddleWare.Models
{
  [DataContract]
  [Serializable]
  public partial class W82ItemInfo
  {
    /// <summary>
    /// These backing fields are the names that field-based formatters write because of
    /// [Serializable], so renaming one changes that serialized form even though every public
    /// property name stays the same. None has an initializer, so each starts at its type default:
    /// null for the string fields here.
    /// </summary>
    private string _item_no;
    private string _item_subno;
    private string _item_name;
    private string _item_subname;
    private string _pym;
    private string _class_no;
    private string _brand_no;
    private string _unit_no;
    private string _item_size;
    private string _product_area;
    private string _counter_no;
    private string _sup_no;
    /// <summary>
    /// Decimal fields start at 0 and accept any value, including negatives, because no setter
    /// checks ranges; being decimal rather than double, a value such as 12.5 is held and serialized
    /// exactly, with no binary rounding.
    /// </summary>
    private Decimal _in_price;
    private Decimal _base_price;
    private Decimal _sale_price;
    private Decimal _vip_price;
    /// <summary>
    /// Bool fields start at false, so an unset flag cannot be told apart from one explicitly set to
    /// false.
    /// </summary>
    private bool _sub_price_flag;
    private string _in_stock_unit;
    private Decimal _in_stock_factor;
    private string _in_stock_size;
    private Decimal _buy_tax;
    private Decimal _sale_tax;
    private Decimal _buy_cycle;
    private Decimal _arrive_cycle;
    /// <summary>
    /// The single int field starts at 0; like the decimals it has no range check, so negative
    /// values are stored as given.
    /// </summary>
    private int _shelf_day;
    private Decimal _waste_rate;
    private bool _branch_buy;
    private bool _stop_buy;
    private bool _display_flag;
    private string _sale_type;
    private string _weight_flag;
    private bool _stock_flag;
    private bool _changepx_flag;
    private string _grade;
    private bool _bind_flag;
    private string _item_son_no;
    private Decimal _item_son_qty;
    private string _oper_id;
    /// <summary>
    /// The two DateTime? fields start at null, which keeps "never set" distinct from
    /// DateTime.MinValue; a caller reading them must handle the null case before using .Value.
    /// </summary>
    private DateTime? _oper_date;
    private Decimal _num1;
    private Decimal _num2;
    private Decimal _num3;
    private Decimal _num4;
    private Decimal _num5;
    private bool _flag1;
    private bool _flag2;
    private string _other1;
    private string _other2;
    private string _depart_no;
    private Decimal _po_min_qty;
    private string _create_id;
    /// <summary>
    /// After DataContractSerializer deserializes an instance, no constructor runs, so any element
    /// absent from the incoming XML leaves its field at the type default described above.
    /// </summary>
    private DateTime? _create_date;

    /// <summary>
    /// With no Name given, the serialized element is named after the property itself, so renaming
    /// item_no or any other property changes the data contract and breaks exchange with peers that
    /// still use the old name.
    /// </summary>
    [DataMember]
    public string item_no
    {
      // NoInlining makes every get and set a real method call that the JIT will not fold into the
      // caller; the body still just returns or assigns the backing field.
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._item_no;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._item_no = value;
      }
    }

    /// <summary>
    /// No Order is set on any member, so DataContractSerializer writes elements in ordinal name
    /// order rather than declaration order: item_name, item_no, item_size, item_son_no,
    /// item_son_qty, item_subname, item_subno, because after the shared "item_" prefix 'n' sorts
    /// before 's', and 'a' before 'o'.
    /// </summary>
    [DataMember]
    public string item_subno
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._item_subno;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._item_subno = value;
      }
    }

    /// <summary>
    /// Because that reader expects elements in the same ordinal order, an incoming element placed
    /// out of sequence is not matched, and its property keeps its default value; inserting a new
    /// member therefore changes where it appears in the XML, not just at the end.
    /// </summary>
    [DataMember]
    public string item_name
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._item_name;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._item_name = value;
      }
    }

    [DataMember]
    public string item_subname
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._item_subname;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._item_subname = value;
      }
    }

    /// <summary>
    /// Stored as given; nothing in this class fills it in from item_name or any other property.
    /// </summary>
    [DataMember]
    public string pym
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._pym;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._pym = value;
      }
    }

    [DataMember]
    public string class_no
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._class_no;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._class_no = value;
      }
    }

    [DataMember]
    public string brand_no
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._brand_no;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._brand_no = value;
      }
    }

    [DataMember]
    public string unit_no
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._unit_no;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._unit_no = value;
      }
    }

    [DataMember]
    public string item_size
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._item_size;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._item_size = value;
      }
    }

    [DataMember]
    public string product_area
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._product_area;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._product_area = value;
      }
    }

    [DataMember]
    public string counter_no
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._counter_no;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._counter_no = value;
      }
    }

    [DataMember]
    public string sup_no
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._sup_no;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._sup_no = value;
      }
    }

    /// <summary>
    /// in_price, base_price, sale_price and vip_price are four independent stored values; nothing
    /// here derives one from another or keeps them in any order, so setting sale_price leaves the
    /// others unchanged.
    /// </summary>
    [DataMember]
    public Decimal in_price
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._in_price;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._in_price = value;
      }
    }

    [DataMember]
    public Decimal base_price
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._base_price;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._base_price = value;
      }
    }

    [DataMember]
    public Decimal sale_price
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._sale_price;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._sale_price = value;
      }
    }

    [DataMember]
    public Decimal vip_price
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._vip_price;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._vip_price = value;
      }
    }

    /// <summary>
    /// Setting this flag has no effect on the price properties inside this class; any meaning it
    /// has comes from code that reads it.
    /// </summary>
    [DataMember]
    public bool sub_price_flag
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._sub_price_flag;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._sub_price_flag = value;
      }
    }

    [DataMember]
    public string in_stock_unit
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._in_stock_unit;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._in_stock_unit = value;
      }
    }

    /// <summary>
    /// Nothing keeps in_stock_factor non-zero or positive, and it is not tied to in_stock_unit or
    /// in_stock_size; a fresh instance holds 0 here.
    /// </summary>
    [DataMember]
    public Decimal in_stock_factor
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._in_stock_factor;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._in_stock_factor = value;
      }
    }

    [DataMember]
    public string in_stock_size
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._in_stock_size;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._in_stock_size = value;
      }
    }

    /// <summary>
    /// buy_tax and sale_tax are plain decimals with no implied scale; whether a value such as 0.13
    /// or 13 is meant is decided by the code that writes them, not here.
    /// </summary>
    [DataMember]
    public Decimal buy_tax
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._buy_tax;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._buy_tax = value;
      }
    }

    [DataMember]
    public Decimal sale_tax
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._sale_tax;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._sale_tax = value;
      }
    }

    [DataMember]
    public Decimal buy_cycle
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._buy_cycle;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._buy_cycle = value;
      }
    }

    [DataMember]
    public Decimal arrive_cycle
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._arrive_cycle;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._arrive_cycle = value;
      }
    }

    /// <summary>
    /// Declared as int while the neighbouring cycle and rate values are decimal, so fractional
    /// values cannot be stored here; a caller assigning a decimal must convert it explicitly.
    /// </summary>
    [DataMember]
    public int shelf_day
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._shelf_day;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._shelf_day = value;
      }
    }

    [DataMember]
    public Decimal waste_rate
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._waste_rate;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._waste_rate = value;
      }
    }

    [DataMember]
    public bool branch_buy
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._branch_buy;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._branch_buy = value;
      }
    }

    [DataMember]
    public bool stop_buy
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._stop_buy;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._stop_buy = value;
      }
    }

    [DataMember]
    public bool display_flag
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._display_flag;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._display_flag = value;
      }
    }

    /// <summary>
    /// sale_type and weight_flag are strings rather than bool or enum, so any text, empty string or
    /// null is accepted and stored unchanged.
    /// </summary>
    [DataMember]
    public string sale_type
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._sale_type;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._sale_type = value;
      }
    }

    [DataMember]
    public string weight_flag
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._weight_flag;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._weight_flag = value;
      }
    }

    [DataMember]
    public bool stock_flag
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._stock_flag;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._stock_flag = value;
      }
    }

    [DataMember]
    public bool changepx_flag
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._changepx_flag;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._changepx_flag = value;
      }
    }

    [DataMember]
    public string grade
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._grade;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._grade = value;
      }
    }

    [DataMember]
    public bool bind_flag
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._bind_flag;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._bind_flag = value;
      }
    }

    /// <summary>
    /// item_son_no and item_son_qty are set independently; nothing requires a quantity when the
    /// number is set, or checks bind_flag before either is used.
    /// </summary>
    [DataMember]
    public string item_son_no
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._item_son_no;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._item_son_no = value;
      }
    }

    [DataMember]
    public Decimal item_son_qty
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._item_son_qty;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._item_son_qty = value;
      }
    }

    [DataMember]
    public string oper_id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._oper_id;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._oper_id = value;
      }
    }

    /// <summary>
    /// A null oper_date is written by DataContractSerializer as an element marked nil, and reads
    /// back as null rather than as a default date.
    /// </summary>
    [DataMember]
    public DateTime? oper_date
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._oper_date;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._oper_date = value;
      }
    }

    /// <summary>
    /// num1 to num5, flag1, flag2, other1 and other2 are stored and serialized exactly like the
    /// named members, each under its own name, with no shared handling.
    /// </summary>
    [DataMember]
    public Decimal num1
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._num1;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._num1 = value;
      }
    }

    [DataMember]
    public Decimal num2
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._num2;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._num2 = value;
      }
    }

    [DataMember]
    public Decimal num3
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._num3;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._num3 = value;
      }
    }

    [DataMember]
    public Decimal num4
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._num4;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._num4 = value;
      }
    }

    [DataMember]
    public Decimal num5
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._num5;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._num5 = value;
      }
    }

    [DataMember]
    public bool flag1
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._flag1;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._flag1 = value;
      }
    }

    [DataMember]
    public bool flag2
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._flag2;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._flag2 = value;
      }
    }

    [DataMember]
    public string other1
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._other1;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._other1 = value;
      }
    }

    [DataMember]
    public string other2
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._other2;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._other2 = value;
      }
    }

    [DataMember]
    public string depart_no
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._depart_no;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._depart_no = value;
      }
    }

    /// <summary>
    /// Starts at 0 and is not compared with any quantity in this class; a negative value is stored
    /// as given.
    /// </summary>
    [DataMember]
    public Decimal po_min_qty
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._po_min_qty;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._po_min_qty = value;
      }
    }

    [DataMember]
    public string create_id
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._create_id;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._create_id = value;
      }
    }

    /// <summary>
    /// create_date is independent of oper_date; nothing here sets either date automatically or
    /// keeps one earlier than the other, so both stay null until a caller assigns them.
    /// </summary>
    [DataMember]
    public DateTime? create_date
    {
      [MethodImpl(MethodImplOptions.NoInlining)] get
      {
        return this._create_date;
      }
      [MethodImpl(MethodImplOptions.NoInlining)] set
      {
        this._create_date = value;
      }
    }
  }
}
