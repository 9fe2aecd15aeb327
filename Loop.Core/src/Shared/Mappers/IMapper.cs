/*
 * Declares mapping one TInput to a TOutput, with the same variance as IEnumerableMapper.
 */
namespace Loop.Core.Shared.Mappers
{
    public interface IMapper<out TOutput, in TInput>
    {
        TOutput Map(TInput element);
    }
}
