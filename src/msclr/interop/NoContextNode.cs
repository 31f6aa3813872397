namespace msclr.interop
{
    class NoContextNode : context_node_base
    {
        public NoContextNode()
        {
        }

        /// <summary>
        /// Hides the base flag so conversions of this kind need no marshal_context.
        /// </summary>
        public static bool _Needs_Context = false;
    }
}
