/*
 * Keeps a stack of procedure-block states and round-trips it through a string of entries joined by
 * ';', with the top entry first. Each entry is a state number, an optional one-letter postfix and
 * an optional ':' followed by a loop context. The postfixes are S/E for start/end, s/e for dynamic
 * start/end and c for closed loop. Push and Pop work on the top entry. The query properties remove
 * the loop contexts and then search the whole stack for postfix letters.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tortebex.Lormenia.SurveyEngine.Common.DataCarriers.StateMachine;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	public class ProcedureBlockStack
	{
		private const string PostfixEndBlock = "E";
		private const string PostfixDynamicEndBlock = "e";
		private const string PostfixDynamicStartBlock = "s";
		private const string PostfixStartBlock = "S";
		private const string PostfixClosedLoopBlock = "c";

		private const string StatesSeparator = ";";
		private const string LoopContextSeparator = ":";

		private Stack<string> _states;

		public ProcedureBlockStack(string stackString)
		{
			ParseStackString(stackString);
		}

		private void ParseStackString(string stackString)
		{
			if (string.IsNullOrEmpty(stackString))
			{
				_states = new Stack<string>();
				return;
			}

			var stackStringChunks = new List<string>();
			// A loop context can itself contain ';', so pieces that do not parse as a number are
			// joined back onto the previous entry.
			var statesStackChunks = stackString.Split(new[] {StatesSeparator}, StringSplitOptions.RemoveEmptyEntries).ToList();
			var currentChunk = statesStackChunks[0];

			for (var index = 1; index < statesStackChunks.Count; index++)
			{
				var statePart = statesStackChunks[index];
				if (IsStartOfNewState(statePart))
				{
					stackStringChunks.Add(currentChunk);
					currentChunk = statePart;
				}
				else
				{
					currentChunk += StatesSeparator + statePart;
				}
			}
			stackStringChunks.Add(currentChunk);
			// The Stack<T> constructor pushes in list order, so reversing leaves the first chunk
			// on top. For example, "5S:a;b;3" gives the chunks "5S:a;b" and "3", with "5S:a;b" on
			// top.
			stackStringChunks.Reverse(); // support of Stack<T> coordination with old logic
			_states = new Stack<string>(stackStringChunks);
		}

		private static bool IsStartOfNewState(string statePart)
		{
			int value;
			// The loop context has to be removed first, because the postfix sits in front of the
			// ':'.
			return int.TryParse(RemovePostfixIfIncluded(RemoveLoopStateIfIncluded(statePart)), NumberStyles.Any, CultureInfo.InvariantCulture, out value);
		}

		public void Push(int item, ProcedureBlockType type, ProcedureBlockCallContext procedureBlockCallContext, string loopContext)
		{
			string blockTypePostfix;
			switch(type)
			{
				case ProcedureBlockType.Start:
					blockTypePostfix = procedureBlockCallContext == ProcedureBlockCallContext.Dynamic
										? PostfixDynamicStartBlock
										: PostfixStartBlock;
					break;
				case ProcedureBlockType.End:
					blockTypePostfix = procedureBlockCallContext == ProcedureBlockCallContext.Dynamic
										? PostfixDynamicEndBlock
										: PostfixEndBlock;
					break;
				default:
					// Entries that are neither start nor end get 'c' in a closed loop and no
					// postfix otherwise.
					blockTypePostfix = procedureBlockCallContext == ProcedureBlockCallContext.ClosedLoop ? PostfixClosedLoopBlock : string.Empty;
					break;

			}
			if (!string.IsNullOrEmpty(loopContext))
			{
				blockTypePostfix += LoopContextSeparator + loopContext;
			}
			// For example, Push(12, End, Dynamic, "L1") stores "12e:L1".
			_states.Push(item.ToString(CultureInfo.InvariantCulture) + blockTypePostfix);
		}

		internal string CurrentLoopContext
		{
			get
			{
				if (_states.Count == 0)
				{
					return string.Empty;
				}
				var topItem = _states.Peek();
				var index = topItem.IndexOf(LoopContextSeparator, StringComparison.Ordinal);

				// Takes the text after the first ':', so a context that contains ':' is returned
				// whole.
				return index < 0 ? String.Empty : topItem.Substring(index + 1);
			}
			
		}

		public int Pop()
		{
			// Throws when the stack is empty; otherwise it returns only the number, with the
			// postfix and loop context removed.
			return int.Parse(RemovePostfixIfIncluded(RemoveLoopStateIfIncluded(_states.Pop())), CultureInfo.InvariantCulture);
		}

		private static string RemovePostfixIfIncluded(string value)
		{
			// Strips a single trailing character, which is enough because a postfix is always one
			// letter.
			if (value.EndsWith(PostfixStartBlock) || value.EndsWith(PostfixEndBlock) || value.EndsWith(PostfixDynamicStartBlock)
				|| value.EndsWith(PostfixDynamicEndBlock) || value.EndsWith(PostfixClosedLoopBlock))
			{
				value = value.Substring(0, value.Length - 1);
			}
			return value;
		}

		private static string RemoveLoopStateIfIncluded(string value)
		{
			var index = value.IndexOf(LoopContextSeparator, StringComparison.Ordinal);
			return index < 0
					? value
					: value.Substring(0, index);
		}

		/// <summary>
		/// ToArray lists the top first, which matches the order ParseStackString expects.
		/// </summary>
		internal string StackString { get { return string.Join(StatesSeparator, _states.ToArray()); } }

		private string StatesStringWithoutLoopContext
		{get{
				var resultStringBuilder = string.Empty;
				foreach(var state in _states)
				{
					// Every entry is followed by ';', so the result is empty only when the stack
					// is empty.
					resultStringBuilder += RemoveLoopStateIfIncluded(state) + StatesSeparator;
				}
				return resultStringBuilder;
		}
		}

		internal ProcedureBlockType CalledProcedureBlockType
		{
			get
			{
				var statesStackString = StatesStringWithoutLoopContext;
				
				if(string.IsNullOrEmpty(statesStackString))
				{
					return ProcedureBlockType.None;
				}

				// The whole stack is checked and End takes precedence over Start; for example,
				// "4S;9E;" yields End. The search is case-sensitive, so 'e' and 'E' are tested
				// separately.
				if (statesStackString.Contains(PostfixEndBlock) || statesStackString.Contains(PostfixDynamicEndBlock))
				{
					return ProcedureBlockType.End;
				}

				if (statesStackString.Contains(PostfixStartBlock) || statesStackString.Contains(PostfixDynamicStartBlock))
				{
					return ProcedureBlockType.Start;
				}

				// The stack is not empty, but no entry carries a start or end postfix.
				return ProcedureBlockType.AnyOrNone;
			}
		}

		internal bool IsInClosedLoopBlock
		{
			get
			{
				var statesStackString = StatesStringWithoutLoopContext;
				
				return !string.IsNullOrEmpty(statesStackString) && statesStackString.Contains(PostfixClosedLoopBlock);
			}
		}
		
		internal bool IsDynamic
		{
			get
			{
				var statesStackString = StatesStringWithoutLoopContext;


				// Dynamic means that some entry on the stack has s, e or c.
				return statesStackString.Contains(PostfixDynamicEndBlock) || statesStackString.Contains(PostfixDynamicStartBlock)
					|| statesStackString.Contains(PostfixClosedLoopBlock);
			}
		}
	    internal void Reset(string stack)
	    {
	        // Replaces the whole stack with the parsed string.
	        ParseStackString(stack);
	    }
	}
}
