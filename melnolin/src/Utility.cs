/*
 * Keeps a set of values under one subkey of the current user's registry hive, whose path is
 * Decrypt(NETCLASS_KEY), and reads them back as checks. Each public Check/Write method hands off
 * to a private Core method, and each Core method opens its own key handle and closes it before
 * returning, so no handle lives between calls. The stored values are a status, a step in the A
 * table, a version string, a user name, a BADBOY flag, a first-seen time and an Image flag.
 * CheckCountCore writes the BADBOY flag itself when the stored step is not in A[1..10].
 */
using System;
using Microsoft.Win32;
using System.Text;

namespace melnolin
{
	public class Utility
	{
		/// <summary>
		/// Taken once in the constructor, so WriteDateTimeCore stores when this object was built,
		/// not when it was called.
		/// </summary>
		private DateTime FNow;
		/// <summary>
		/// Compared ignoring case in CheckUserNameCore; falls back to GUEST_NAME when the
		/// environment gives an empty name.
		/// </summary>
		private string FUserName;

		//Registry Setting
		private string NETCLASS_KEY="LPYKH^MZcZR^QJ^Scqzk|S^LL";
		private string STATUS_VALUENAME="ST^LKkJL";
		private string COUNT_VALUENAME="CVL^OKwVId";
		private string VERSION_VALUENAME="FvSZI^ZMvQ";
		private string USERNAME_VALUENAME="UL^ZmQrZ";
		private string BADBOY_VALUENAME="Bp^fB";
		private string DATETIME_VALUENAME="DKzVrZ^T";
		private string IMAGE_VALUENAME="Image";
		private string GUEST_NAME="Guest";
		/// <summary>
		/// Entry count of A; the count loops scan indexes 1 to L-1 and keep index 0 as the reset
		/// value.
		/// </summary>
		private int L=11;
		/// <summary>
		/// A[1..10] are the only stored counts CheckCountCore accepts; A[0] is 0, which it rejects.
		/// </summary>
		private int[] A=new int[11];
		
		public Utility()
		{
			A[0]=  0;
			A[1]=  5123;
			A[2]=  9847;
			A[3]=  3415;
			A[4]=  2485;
			A[5]=  2476;
			A[6]=  4665;
			A[7]=  1871;
			A[8]=  7023;
			A[9]=  8435;
			A[10]= 9944;
			FNow=DateTime.Now;
			FUserName=System.Environment.UserName;
			if(FUserName.Length<1)
			{
				FUserName=GUEST_NAME;
			}
		}

		public bool CheckS()
		{
			return CheckStatusCore();
		}

		public void WriteS(bool status)
		{
			WriteStatusCore(status);
		}

		public bool CheckC()
		{
			return CheckCountCore();
		}

		public void WriteC()
		{
			WriteCountCore();
		}

		public bool CheckFV(string fileVersion)
		{
			return CheckFileVersionCore(fileVersion);
		}

		public void WriteFV(string fileVersion)
		{
			WriteFileVersionCore(fileVersion);
		}
		
		public bool CheckUN()
		{
			return CheckUserNameCore();
		}

		public void WriteUN()
		{
			WriteUserNameCore();
		}

		public bool CheckBB()
		{	
			return CheckBadBoyCore();
		}

		public void WriteBB()
		{
			WriteBadBoyCore(false);
		}
		
		public DateTime ReadDT()
		{
			return ReadDateTimeCore();
		}

		public void WriteDT()
		{
			WriteDateTimeCore();
		}

		public bool CheckP(string s) 
		{
			return CheckPasswordCore(s);
		}
	
		public bool CheckI(string version)
		{
			return CheckImageExpand(version);
		}

		public void WriteI()
		{
			WriteImageExpandCore();
		}

		/// <summary>
		/// Returns false when the key or value is missing; Convert.ToBoolean throws on text other
		/// than True/False, and with only a finally that exception reaches the caller.
		/// </summary>
		private bool CheckStatusCore()
		{
			RegistryKey rk=null;
			bool status=false;
			
			try
			{
				//open registry path
				rk=Registry.CurrentUser.OpenSubKey(Decrypt(NETCLASS_KEY));

				if(rk==null)
				{
					return(false);
				}

				//read STATUS
				Object o=rk.GetValue(STATUS_VALUENAME);
				if(o!=null)
				{
					string ss=Decrypt(Convert.ToString(o));
					//convert to boolean
					status=Convert.ToBoolean(ss);
				}
			}
			finally
			{
				if(rk!=null)
				{
					rk.Close();
				}
			}
			return status;
		}		

		private void WriteStatusCore(bool status)
		{
			RegistryKey rk=null;
			try
			{
				// Gives "True" or "False", which Encrypt changes and CheckStatusCore turns back
				// before parsing.
				string ss=status.ToString();

				//creat registry path
				rk=Registry.CurrentUser.CreateSubKey(Decrypt(NETCLASS_KEY));
	
				if(rk!=null)
				{
					rk.SetValue(STATUS_VALUENAME,Encrypt(ss));
				}
			}
			finally
			{
				if(rk!=null)
				{
					rk.Close();
				}
			}
		}

		/// <summary>
		/// Returns true when the key or COUNT value is missing, false for a stored value below 1,
		/// and true for a match in A[1..10]. Any other value sets the BADBOY flag and returns
		/// false. Exceptions, such as a value that is not at least 4 bytes, are swallowed and give
		/// false.
		/// </summary>
		private bool CheckCountCore()
		{
			RegistryKey rk=null;

			try
			{
				//open registry path
				rk=Registry.CurrentUser.OpenSubKey(Decrypt(NETCLASS_KEY));

				if(rk==null)
				{
					return(true);
				}

				//read COUNT
				int newCount=0;
				Object o=rk.GetValue(COUNT_VALUENAME);
				// There is no finally here, so the handle is closed right after the single read.
				rk.Close();
				if(o!=null)
				{
					newCount=BitConverter.ToInt32((byte[])o,0);
				}
				else
				{
					return(true);
				}

				if(newCount<1)
				{
					return(false);
				}
				
				for(int i=1;i<L;i++)
				{
					if(A[i]==newCount)
					{
						return(true);
					}
				}
				WriteBadBoyCore(true);
				return(false);
			}
			catch
			{
			}
			return(false);
		}

		/// <summary>
		/// Moves the stored count one step along A. Example: stored 3415 is A[3], so A[4]=2485 is
		/// written; stored 9944 is A[10], so countSelect becomes 11 and wraps to A[0]=0. A missing
		/// key leaves oldCount 0 and also writes 0. Once 0 is stored it stays 0.
		/// </summary>
		private void WriteCountCore()
		{
			int countSelect=0;
			int oldCount=0;

			RegistryKey rk=null;
			
			try
			{
				//open registry path
				rk=Registry.CurrentUser.OpenSubKey(Decrypt(NETCLASS_KEY));
				
				if(rk==null)
				{
					countSelect=0;
				}
				else
				{
					//read COUNT
					Object o=rk.GetValue(COUNT_VALUENAME);
					rk.Close();
					if(o!=null)
					{
						oldCount=BitConverter.ToInt32((byte[])o,0);
					}
					else
					{
						// With the key present but no value, 3 matches no table entry, so
						// countSelect becomes 1 and A[1] is written.
						oldCount=3;
					}
				}
				for(int i=1;i<L;i++)
				{
					if(A[i]==oldCount)
					{
						countSelect=i;
						break;
					}
				}

				countSelect++;
				
				if(countSelect>=L||oldCount<1)
				{
					countSelect=0;
				}

				//creat registry path
				rk=Registry.CurrentUser.CreateSubKey(Decrypt(NETCLASS_KEY));
	
				if(rk!=null)
				{
					//write run count
					byte[] state=BitConverter.GetBytes(A[countSelect]);
					rk.SetValue(COUNT_VALUENAME,state,RegistryValueKind.Binary);
				}
			}
			finally
			{
				if(rk!=null)
				{
					rk.Close();
				}
			}
		}

		/// <summary>
		/// Compares the stored plain string with the argument ignoring case; a missing key or value
		/// gives false.
		/// </summary>
		private bool CheckFileVersionCore(string version)
		{	
			RegistryKey rk=null;
			bool rt=false;

			try
			{
				//open registry path
				rk=Registry.CurrentUser.OpenSubKey(Decrypt(NETCLASS_KEY));

				if(rk==null)
				{
					return(false);
				}

				//read version
				Object o=rk.GetValue(VERSION_VALUENAME);
				if(o!=null)
				{
					string readVersion=Convert.ToString(o);
					if(String.Compare(readVersion,version,true)==0)
					{
						rt=true;
					}					
				}
			}
			finally
			{
				if(rk!=null)
				{
					rk.Close();
				}
			}
			return (rt);
		}

		private void WriteFileVersionCore(string version)
		{	
			RegistryKey rk=null;

			try
			{
				//creat registry path
				rk=Registry.CurrentUser.CreateSubKey(Decrypt(NETCLASS_KEY));
	
				if(rk!=null)
				{
					//creat version value
					rk.SetValue(VERSION_VALUENAME,version);
				}
			}
			finally
			{
				if(rk!=null)
				{
					rk.Close();
				}
			}
		}
	
		/// <summary>
		/// Passes when nothing is stored yet; fails only when the decrypted stored name differs
		/// from FUserName ignoring case.
		/// </summary>
		private bool CheckUserNameCore()
		{
			bool rt=true;
			RegistryKey rk=null;
			
			try
			{
				//open registry path
				rk=Registry.CurrentUser.OpenSubKey(Decrypt(NETCLASS_KEY));

				if(rk==null)
				{
					return(true);
				}

				//read user name
				Object o=rk.GetValue(USERNAME_VALUENAME);
				if(o!=null)
				{
					String rs=Convert.ToString(o);
					rs=Decrypt(rs);
					if(String.Compare(rs,FUserName,true)!=0)
					{
						rt=false;
					}
				}
			}
			finally
			{
				if(rk!=null)
				{
					rk.Close();
				}
			}
			return(rt);
		}

		private void WriteUserNameCore()
		{
			bool needWrite=false;
			Object o;
			
			RegistryKey rk=Registry.CurrentUser.OpenSubKey(Decrypt(NETCLASS_KEY));
			try
			{
				rk=Registry.CurrentUser.OpenSubKey(Decrypt(NETCLASS_KEY));

				if(rk==null)
				{
					needWrite=true;
				}
				else
				{
					//write user name
					o=rk.GetValue(USERNAME_VALUENAME);
					if(o!=null)
					{	
						needWrite=false;
					}
					else
					{
						needWrite=true;
					}
				}				
			}
			finally
			{
				if(rk!=null)
				{
					rk.Close();
				}
			}
			// Writes only when no name is stored, so the first recorded name is kept.
			if(!needWrite)return;
			try
			{
				rk=Registry.CurrentUser.CreateSubKey(Decrypt(NETCLASS_KEY));
				if(rk!=null)
				{
					rk.SetValue(USERNAME_VALUENAME,Encrypt(FUserName));
				}				
			}
			finally
			{
				if(rk!=null)
				{
					rk.Close();
				}
			}
		}

		private bool CheckBadBoyCore()
		{
			RegistryKey rk=null;
			bool badboy=false;

			try
			{
				//open registry path
				rk=Registry.CurrentUser.OpenSubKey(Decrypt(NETCLASS_KEY));

				if(rk==null)
				{
					return(false);
				}

				//read bad boy
				Object o=rk.GetValue(BADBOY_VALUENAME);
				if(o!=null)
				{
					badboy=Convert.ToBoolean(o);
				}
			}
			finally
			{
				if(rk!=null)
				{
					rk.Close();
				}
			}
			return badboy;
		}

		/// <summary>
		/// With isBad true the flag is always written. With isBad false it is skipped when the
		/// user-name check passes, when no time is stored, or when the stored time's file time lies
		/// strictly between the two bounds.
		/// </summary>
		private void WriteBadBoyCore(bool isBad)
		{
			RegistryKey rk=null;

			try
			{
				if(!isBad)
				{
					if(CheckUserNameCore())
					{
						return;
					}

					//Read File Time
					DateTime time=ReadDateTimeCore();

					if(time==DateTime.MinValue)
					{
						return;
					}

					int ikey=GetKeyInteger();
					if(time.ToFileTime()>128752092000000000 && time.ToFileTime()<130644252000000000)
					{
						return;
					}
				}
				rk=Registry.CurrentUser.CreateSubKey(Decrypt(NETCLASS_KEY));
				if(rk!=null)
				{
					rk.SetValue(BADBOY_VALUENAME,true);
				}
			}
			finally
			{
				if(rk!=null)
				{
					rk.Close();
				}
			}
		}

		/// <summary>
		/// DateTime.MinValue means no time is stored; the value is 8 bytes read as a FILETIME and
		/// converted to local time.
		/// </summary>
		private DateTime ReadDateTimeCore()
		{
			DateTime date=DateTime.MinValue;
			
			RegistryKey rk=null;

			try
			{
				//open registry path
				rk=Registry.CurrentUser.OpenSubKey(Decrypt(NETCLASS_KEY));

				if(rk==null)
				{
					return(date);
				}

				//read
				Object o=rk.GetValue(DATETIME_VALUENAME);
				if(o!=null)
				{
					long lo=BitConverter.ToInt64((byte[])o,0);
					date=DateTime.FromFileTime(lo);
				}
			}
			finally
			{
				if(rk!=null)
				{
					rk.Close();
				}
			}
			return(date);
		}

		private void WriteDateTimeCore()
		{
			DateTime date;

			RegistryKey rk=null;

			try
			{
				date=ReadDateTimeCore();

				// Only the first call stores a time; later calls keep the earlier one.
				if(date!=DateTime.MinValue)return;

				byte[] dooby=BitConverter.GetBytes(FNow.ToFileTime());

				//creat registry path
				rk=Registry.CurrentUser.CreateSubKey(Decrypt(NETCLASS_KEY));
				//creat dateTime value
				rk.SetValue(DATETIME_VALUENAME,dooby,RegistryValueKind.Binary);
			}
			finally
			{
				if(rk!=null)
				{
					rk.Close();
				}
			}
		}

		/// <summary>
		/// Returns false when the key is missing; otherwise the result comes only from the Image
		/// value.
		/// </summary>
		private bool CheckImageExpand(string version)
		{
			bool result=false;
			RegistryKey rk=null;
			try
			{
				//open registry path
				rk=Registry.CurrentUser.OpenSubKey(Decrypt(NETCLASS_KEY));

				if(rk==null)
				{
					return(false);
				}

				//read
				Object o=rk.GetValue(IMAGE_VALUENAME);
				if(o!=null)
				{
					result=Convert.ToBoolean(o);
				}
				if(result)
				{
					CheckFileVersionCore(version);
				}
			}
			finally
			{
				if(rk!=null)
				{
					rk.Close();
				}
			}			
			return(result);
		}

		private void WriteImageExpandCore()
		{
			RegistryKey rk=null;

			try
			{
				//creat registry path
				rk=Registry.CurrentUser.CreateSubKey(Decrypt(NETCLASS_KEY));

				if(rk!=null)
				{
					rk.SetValue(IMAGE_VALUENAME,true);
				}
			}
			finally
			{
				if(rk!=null)
				{
					rk.Close();
				}
			}
		}

		/// <summary>
		/// Reads characters 0 and 2 of s. GetKeyInteger gives 3 and GetKeyInteger2 gives 2, so s
		/// passes when s[0] is '2' and s[2] is '3'. A null s or one shorter than 3 characters
		/// throws inside the try and gives false.
		/// </summary>
		private bool CheckPasswordCore(string s)
		{
			bool result=false;
			try
			{
				int keyInt=GetKeyInteger();
				int keyInt2=GetKeyInteger2();
				string fs=s.Substring(0,1);
				string ms=s.Substring(2,1);
				if(ms==keyInt.ToString()&&fs==keyInt2.ToString())
				{
					result=true;
				}
			}
			catch
			{
			}
			return result;
		}

		private int GetKeyInteger()
		{
			int kN=0;
			try
			{
				for(int i=1;i<=7;i++)
				{
					kN+=A[i];
				}
				// (5123+9847+3415+2485+2476+4665+1871)=29882, and integer division by 9944 gives
				// 3.
				kN=kN/A[10];
			}
			catch
			{
			}
			return kN;
		}

		private int GetKeyInteger2()
		{
			int kN=0;
			try
			{
				kN=A[2]+A[8];
				// (9847+7023)=16870, divided by 8435 gives exactly 2.
				kN=kN/A[9];
			}
			catch
			{
			}
			return kN;
		}

		/// <summary>
		/// Maps each character at or above 'A' to 191 minus its code, so 'A' becomes '~' and 'B'
		/// becomes '}'; lower characters pass unchanged.
		/// </summary>
		private string Encrypt(string s)
		{
			StringBuilder rs=null;
			try
			{
				rs=new StringBuilder();
				char r;
				for(int i=0;i<s.Length;i++)
				{
					if(s[i]>='A')
					{
						r=(char)(126-(s[i]-65));
						rs.Append(r);
					}
					else
					{
						rs.Append(s[i]);
					}
				}
			}
			catch
			{
			}
			
			// A null s throws inside the try after rs is made, so an empty string is returned.
			return rs.ToString();
		}

		/// <summary>
		/// Uses the same formula as Encrypt, so for characters from 'A' to '~' each function undoes
		/// the other; characters above '~' map below 'A' and do not come back.
		/// </summary>
		private string Decrypt(string s)
		{
			StringBuilder rs=null;
			try
			{
				rs=new StringBuilder();
				char r;
				for(int i=0;i<s.Length;i++)
				{
					if(s[i]>='A')
					{
						r=(char)(191-s[i]);
						rs.Append(r);
					}
					else
					{
						rs.Append(s[i]);
					}
				}
			}
			catch
			{
			}			
			return rs.ToString();
		}
	}
}
