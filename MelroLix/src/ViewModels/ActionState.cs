/*
 * Reports how an action ended: Success, or the reason it failed, such as a missing entity, a
 * duplicate name, a dependency or property conflict, or another error.
 */
namespace MelroLix.ViewModels
{
    /// <summary>
    /// Success is the first member, so a default ActionState reads as success.
    /// </summary>
    public enum ActionState
    {
        /// <summary>
        /// 작업에 성공했습니다.
        /// </summary>
        Success,         // 성공

        /// <summary>
        /// 대상 항목을 찾을 수 없습니다.
        /// </summary>
        EntityNotFound,  // 대상을 찾을 수 없습니다.

        /// <summary>
        /// 동일한 이름이 이미 존재합니다.
        /// </summary>
        DuplicatedName,  // 이름 중복

        /// <summary>
        /// 참조 종속성에 충돌이 발생했습니다.
        /// </summary>
        Dependencies,    // 참조종속성 충돌

        /// <summary>
        /// 대상 프로퍼티의 충돌이 발생했습니다.
        /// </summary>
        AlreadyExist,    // 프로퍼티 충돌

        /// <summary>
        /// 작업을 수행하는 중 오류가 발생했습니다.
        /// </summary>
        Other,           // 기타

    }
}
