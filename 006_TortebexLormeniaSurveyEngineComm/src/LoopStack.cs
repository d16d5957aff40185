/*
 * Tracks nested loops as two parallel stacks of loop identifiers and qualifiers that Push and Pop
 * change together, so the two tops always belong to the same loop.
 */
using System.Collections;

namespace Tortebex.Lormenia.SurveyEngine.Common
{
	public class LoopStack
	{
		private Stack loopIdentStack = new Stack();
		private Stack loopQualiferStack = new Stack();

		public LoopStack()
		{
		}

		public void Push(ArrayList loopIdent, ArrayList loopQualifier)
		{
			this.loopIdentStack.Push(loopIdent);
			this.loopQualiferStack.Push(loopQualifier);
		}

		/// <summary>
		/// On an empty stack, Pop and both Peek methods throw InvalidOperationException.
		/// </summary>
		public void Pop()
		{
			this.loopIdentStack.Pop();
			this.loopQualiferStack.Pop();
		}

		public int Count
		{
			get { return this.loopIdentStack.Count;}
		}

		public ArrayList PeekIdent()
		{
			return (ArrayList) this.loopIdentStack.Peek();
		}

		public ArrayList PeekQualifer()
		{
			return (ArrayList) this.loopQualiferStack.Peek();
		}
	}
}
