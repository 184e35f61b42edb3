using System;
using System.Collections;
using System.Collections.Generic;

namespace DvmCvsViewer
{
	/// <summary>
	/// Contains multiple RfLog Objects.
	/// </summary>
	class RfLogs
	{
		#region Members
		/// <summary>
		/// Set once a DVB-S log and a DVB-S2 log share this collection; only Clear resets it.
		/// </summary>
		private bool _mixedLogs;
		private ArrayList _logs;
		private string[] _headers;
		#endregion


		#region Properties
		public bool MixedLogs
		{
			get
			{
				return this._mixedLogs;
			}
		}

		/// <summary>
		/// The Rf-Logs
		/// </summary>
		public ArrayList Logs
		{
			get
			{
				return this._logs;
			}
			set
			{
				this._logs = value;
			}
		}
		/// <summary>
		/// The Headers of the Rf-Logs.
		/// </summary>
		public string[] Headers
		{
			get
			{
				return _headers;
			}
			set
			{
				_headers = value;
			}
		}
		/// <summary>
		/// the number of stored rf-logs.
		/// </summary>
		public int Length
		{
			get
			{
				return _logs.Count;
			}
		}
		#endregion

		/// <summary>
		/// Creates an RfLogs Object.
		/// </summary>
		public RfLogs()
		{
			_logs = new ArrayList();
		}
		/// <summary>
		/// Deletes the Rf-Logs.
		/// </summary>
		public void Clear()
		{
			_logs = new ArrayList();
			_headers = null;
			this._mixedLogs = false;
		}


		/// <summary>
		/// Gets the diagram-standard of the Rf-Logs.
		/// </summary>
		/// <returns>The diagram-standard</returns>
		public string getStandard()
		{
			// Throws when no log has been added, because logs[0] is read.
			if (this._mixedLogs)
			{
				return "DVB-S/DVB-S2";
			}
			return ((RfLog)_logs[0]).getStandard();
		}

		/// <summary>
		/// Checks whether one of the Rf-Logs contains Values for the corresponding column.
		/// </summary>
		/// <param name="index">The corresponding column</param>
		/// <returns>Whether the Rf-Log contains a Value or not.</returns>
		public bool hasYAxisText(int index)
		{
			for (int i = 0; i < _logs.Count; i++)
			{
				if (((RfLog)_logs[i]).Values != null)
				{
					// In a mixed set, a DVB-S log has no column 13, so it contributes nothing to
					// that column.
					if ((index == 13) && _mixedLogs && (((RfLog)_logs[i]).getStandard() == "DVB-S"))
					{
						continue;
					}
					// DVB-S logs lack column 13, so every column above it sits one position lower;
					// index 14 reads their column 13.
					if ((index > 13) && _mixedLogs && (((RfLog)_logs[i]).getStandard() == "DVB-S"))
					{
						if (((RfLog)_logs[i]).getYAxisTexts(index - 1).Length != 0)
						{
							return true;
						}
					}
					else
					{
						if (((RfLog)_logs[i]).getYAxisTexts(index).Length != 0)
						{
							return true;
						}
					}
				}
			}
			return false;
		}

		/// <summary>
		/// Gets the values of a diagram-column.
		/// </summary>
		/// <param name="index">The corresponding column</param>
		/// <returns>The values</returns>
		public List<string> getYAxisText(int index)
		{
			// Values of all logs are merged without duplicates and sorted as strings, so "10"
			// comes before "9".
			List<string> yAxisTexts = new List<string>();
			for (int i = 0; i < _logs.Count; i++)
			{
				if (((RfLog)_logs[i]).Values != null)
				{
					if ((index == 13) && _mixedLogs && (((RfLog)_logs[i]).getStandard() == "DVB-S"))
					{
						continue;
					}
					string[] values;
					if ((index > 13) && _mixedLogs && (((RfLog)_logs[i]).getStandard() == "DVB-S"))
					{
						values = ((RfLog)_logs[i]).getYAxisTexts(index - 1);
					}
					else
					{
						values = ((RfLog)_logs[i]).getYAxisTexts(index);
					}
					for (int j = 0; j < values.Length; j++)
					{
						if (!yAxisTexts.Contains(values[j]))
						{
							yAxisTexts.Add(values[j]);
						}
					}
				}
			}
			yAxisTexts.Sort();
			return yAxisTexts;
		}	

		/// <summary>
		/// Adds a Rf-Log
		/// </summary>
		/// <param name="rfLog">The corresponding Rf-Log</param>
		public void addLog(RfLog rfLog)
		{
			// The first log defines the headers that all later logs are assumed to share.
			if(_logs.Count == 0)
			{
				_logs.Add(rfLog);
				_headers = rfLog.Header;
			}
			else
			{
				// A first log without values takes the headers and the standard of the incoming
				// log, once, so the standard check below compares later logs against real data.
				if (((RfLog)_logs[0]).Values == null && ((RfLog)_logs[0]).getStandard() == "Undefined")
				{
					_logs.Add(rfLog);
					_headers = rfLog.Header;
					((RfLog)_logs[0]).setStandard(rfLog.getStandard());
				}
				else
				{
					// Logs of the same standard are accepted unchanged; the shared headers are
					// left as they are.
					if (rfLog.getStandard() == ((RfLog)_logs[0]).getStandard())
					{
						_logs.Add(rfLog);
					}
					else
					{
						if ((rfLog.getStandard() == "DVB-S" && ((RfLog)_logs[0]).getStandard() == "DVB-S2") || (rfLog.getStandard() == "DVB-S2" && ((RfLog)_logs[0]).getStandard() == "DVB-S"))
						{
							_logs.Add(rfLog);
							this._mixedLogs = true;
							// Column 13 now holds the Viterbi BER for DVB-S2 rows and LDPC-related
							// values, so the shared header is renamed on a copy of the DVB-S2 log's
							// header, whose columns the mixed set follows.
							_headers = (string[])(rfLog.getStandard() == "DVB-S2" ? rfLog.Header : _headers).Clone();
							_headers[13] = "BER Before Viterbi/LDPC";
						}
						else
						{
							// Any other pairing of standards is rejected and the log is not added.
							throw new Exception("'" + rfLog.Alias + "' has got a file with the standard '"	+ rfLog.getStandard() + "', '" + ((RfLog)_logs[0]).getStandard() + "' was expected.");
						}
					}
				
				}
				
			}
		}

		/// <summary>
		/// Gets the corresponding RfLog
		/// </summary>
		/// <param name="index">The corresponding index</param>
		/// <returns>The corresponding RfLog</returns>
		public RfLog getLog(int index)
		{
			if (index >= _logs.Count)
			{
				throw new Exception ("There is no Rf-File for this error-log.");
			}
			return ((RfLog)_logs[index]);
		}

	}
}
