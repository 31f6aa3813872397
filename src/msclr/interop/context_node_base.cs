namespace msclr.interop
{
    class context_node_base
    {
        public context_node_base()
        {
        }

        /// <summary>
        /// True here; NoContextNode hides this with false for conversions that need no
        /// marshal_context.
        /// </summary>
        public static bool _Needs_Context = true;
    }
}
