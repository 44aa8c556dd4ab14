/*
 * Keeps an account's values in private fields behind get/set properties that accept any value
 * without checks, so a new instance holds zeros and null strings until a caller assigns them.
 */
using System.Diagnostics;
namespace App.Users;

public class UserProfile
{
	/// <summary>
	/// Marking each backing field never browsable hides it in debugger variable windows, so only
	/// the matching public property shows there.
	/// </summary>
	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int _id;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int _serverId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int _userId;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string _userName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string _nickName;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private double _money;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private double _xu;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private int _state;

	[DebuggerBrowsable(DebuggerBrowsableState.Never)]
	private string _useNameBuy;

	public int ID
	{
		get
		{
			return _id;
		}
		set
		{
			_id = value;
		}
	}

	public int ServerId
	{
		get
		{
			return _serverId;
		}
		set
		{
			_serverId = value;
		}
	}

	public int UserID
	{
		get
		{
			return _userId;
		}
		set
		{
			_userId = value;
		}
	}

	public string UserName
	{
		get
		{
			return _userName;
		}
		set
		{
			_userName = value;
		}
	}

	public string NickName
	{
		get
		{
			return _nickName;
		}
		set
		{
			_nickName = value;
		}
	}

	/// <summary>
	/// Money and Xu are doubles with no range or sign check, so negative or fractional balances are
	/// stored as given.
	/// </summary>
	public double Money
	{
		get
		{
			return _money;
		}
		set
		{
			_money = value;
		}
	}

	public double Xu
	{
		get
		{
			return _xu;
		}
		set
		{
			_xu = value;
		}
	}

	/// <summary>
	/// The setter keeps whatever code is passed.
	/// </summary>
	public int State
	{
		get
		{
			return _state;
		}
		set
		{
			_state = value;
		}
	}

	/// <summary>
	/// Stays null until assigned.
	/// </summary>
	public string UseNameBuy
	{
		get
		{
			return _useNameBuy;
		}
		set
		{
			_useNameBuy = value;
		}
	}
}
