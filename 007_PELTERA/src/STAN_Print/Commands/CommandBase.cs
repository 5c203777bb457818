/*
 * Base for commands: Do reports false unless a subclass overrides it.
 */
namespace PELTERA.STAN_Print.Commands
{
    public class CommandBase
    {
        public virtual bool Do() { return false; }
    }
}
