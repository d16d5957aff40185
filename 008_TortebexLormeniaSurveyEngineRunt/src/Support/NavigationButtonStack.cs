/*
 * Keeps a stack of state numbers, each paired with a back-button directive, and round-trips it
 * through a comma-separated string. Initialize rebuilds the stack from that string and StackString
 * writes it back, with the oldest entry first. Each entry is the state number followed by 'a' for
 * AllowBackButton or 'n' for NoBackButton. Two parallel stacks hold the states and the directives
 * and always change together, so their indices stay aligned.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using Tortebex.Lormenia.Authoring.Schema;

namespace Tortebex.Lormenia.SurveyEngine.Runtime.Support
{
	public class NavigationButtonStack
	{
		private const char AllowBackButtomChar = 'a';
		private const char NoBackButtomChar = 'n';

		private readonly Stack<DirectiveDataType> _directiveDataTypeStack = new Stack<DirectiveDataType>();
		private readonly Stack<int> _stateStack = new Stack<int>();

		public void Initialize(string stackString)
		{
			// IsSupported becomes true even when the string is null, and a null string leaves the
			// current contents untouched.
			IsSupported = true;
			if (stackString == null)
			{
				return;
			}
			
			_directiveDataTypeStack.Clear();
			_stateStack.Clear();
			
			foreach(var chunkString in stackString.Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
			{
				// The last character is the directive and the rest is the state, so "12a" gives
				// state 12 with AllowBackButton; a one-character chunk leaves an empty number and
				// int.Parse throws.
				var stateString = chunkString.Remove(chunkString.Length - 1);
				var directiveChar = chunkString.Last();

				var directive = GetDirectiveType(directiveChar);
				Push(int.Parse(stateString, CultureInfo.InvariantCulture), directive);
			}
		}
		
		public string StackString
		{
			get
			{
				// Stack.ToArray lists entries top first for both stacks, so the same index pairs
				// each state with its directive.
				var directiveDataTypes = _directiveDataTypeStack.ToArray();
				var chunks = _stateStack
					.ToArray()
					.Select((state, index) => state.ToString(CultureInfo.InvariantCulture) + GetDirectiveTypeCharacter(directiveDataTypes[index]))
					.ToList();

				// Reversing puts the bottom entry first, which matches the order Initialize
				// pushes; for example, pushing (3,a) and then (7,n) gives "3a,7n".
				chunks.Reverse();
				return string.Join(",", chunks.ToArray());
			}
		}

		public void Push(int state, DirectiveDataType directiveDataType)
		{
			// Only the two serializable directives are accepted, so StackString can always encode
			// every entry.
			if (directiveDataType != DirectiveDataType.AllowBackButton && directiveDataType != DirectiveDataType.NoBackButton)
			{
				throw new ArgumentException("Unexpected DirectiveDataType value", "directiveDataType");
			}
			_stateStack.Push(state);
			_directiveDataTypeStack.Push(directiveDataType);
		}

		/// <summary>
		/// An empty stack reports AllowBackButton as the default.
		/// </summary>
		public DirectiveDataType CurrentDirectiveDataType { get { return _directiveDataTypeStack.Count == 0 ? DirectiveDataType.AllowBackButton : _directiveDataTypeStack.Peek(); } }

		public bool IsSupported { get; private set; }

		public void Pop()
		{
			// Throws InvalidOperationException when the stack is empty.
			_stateStack.Pop();
			_directiveDataTypeStack.Pop();
		}

		public bool StateExists(int state)
		{
			return _stateStack.Contains(state);
		}

		/// <summary>
		/// Pops every entry above the topmost occurrence of state and then that entry itself; for
		/// example, states 3,7,9 with PopState(7) leave only 3. It does nothing when the state is
		/// not present.
		/// </summary>
		public void PopState(int state)
		{
			if(!StateExists(state))
			{
				return;
			}

			while(_stateStack.Peek() != state)
			{
				Pop();
			}
			Pop();
		}

		private static char GetDirectiveTypeCharacter(DirectiveDataType directiveDataType)
		{
			if(directiveDataType == DirectiveDataType.AllowBackButton)
			{
				return AllowBackButtomChar;
			}
			if(directiveDataType == DirectiveDataType.NoBackButton)
			{
				return NoBackButtomChar;
			}
			throw new ArgumentException("Unexpected directiveDataType", "directiveDataType");
		}

		private static DirectiveDataType GetDirectiveType(char character)
		{
			if(character == AllowBackButtomChar)
			{
				return DirectiveDataType.AllowBackButton;
			}
			if(character == NoBackButtomChar)
			{
				return DirectiveDataType.NoBackButton;
			}
			throw new ArgumentException("Unexpected directive character", "character");
		}
	}
}
