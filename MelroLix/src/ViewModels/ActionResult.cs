/*
 * Carries the outcome of a view-model operation: a state, Success by default, plus a message that
 * the view models fill only on failure.
 */
namespace MelroLix.ViewModels
{
    public class ActionResult
    {
        public ActionState State { get; set; }

        public string Message { get; set; }

        public ActionResult()
        {
            this.State = ActionState.Success;
        }

        public ActionResult(ActionState state, string message)
        {
            this.State = state;
            this.Message = message;
        }
    }
}
