// Example of src/ZedGraph/ZoomStateStack.cs: axis ranges of a GraphPane pushed and popped back.
using System;
using ZedGraph;

namespace Examples
{
    static class ZoomStateStackExample
    {
        /// <summary>
        /// Sets fixed minimum and maximum values on both axes. Push saves whatever values these
        /// hold at the moment it is called.
        /// </summary>
        static void SetRanges(GraphPane pane, double xMin, double xMax, double yMin, double yMax)
        {
            pane.XAxis.Scale.Min = xMin;
            pane.XAxis.Scale.Max = xMax;
            pane.YAxis.Scale.Min = yMin;
            pane.YAxis.Scale.Max = yMax;
        }

        static void PrintRanges(string what, GraphPane pane)
        {
            Console.WriteLine(what + ": X " + pane.XAxis.Scale.Min + ".." + pane.XAxis.Scale.Max
                + ", Y " + pane.YAxis.Scale.Min + ".." + pane.YAxis.Scale.Max);
        }

        static void Main()
        {
            GraphPane pane = new GraphPane();
            ZoomStateStack stack = new ZoomStateStack();

            // The first two ranges are pushed, 0..100/0..10 and then 20..50/2..6. The last range,
            // 30..40/3..4, is never pushed, so the first Pop overwrites it.
            SetRanges(pane, 0, 100, 0, 10);
            stack.Push(pane, ZoomState.StateType.Zoom);
            SetRanges(pane, 20, 50, 2, 6);
            stack.Push(pane, ZoomState.StateType.Zoom);
            SetRanges(pane, 30, 40, 3, 4);

            // Pops return states in reverse order of pushing. The first restores X 20..50 and Y
            // 2..6, the second X 0..100 and Y 0..10.
            stack.Pop(pane);
            PrintRanges("first Pop", pane);
            stack.Pop(pane);
            PrintRanges("second Pop", pane);
        }
    }
}
