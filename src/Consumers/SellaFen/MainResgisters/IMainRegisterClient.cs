/*
 * Declares starting and stopping a main register and finding the active one, all taking and
 * returning a MainRegister wrapped in ResponseModel.
 */
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.MainResgisters
{
    public interface IMainRegisterClient
    {
        Task<ResponseModel<MainRegister>> StartRegister(MainRegister request);
        Task<ResponseModel<MainRegister>> StopRegister(MainRegister request);
        Task<ResponseModel<MainRegister>> GetActiveRegister(MainRegister mainRegister);

    }
}
