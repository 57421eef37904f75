/*
 * Declares create, read, update and delete for registers keyed by an int id, with reads returning
 * Registers and delete returning an untyped object in ResponseModel.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.Register
{
    public interface IRegisterClient
    {
        Task<ResponseModel<Registers>> CreateRegister(Registers request);
        Task<ResponseModel<object>> DeleteRegister(int id);
        Task<ResponseModel<List<Registers>>> GetRegisters();
        Task<ResponseModel<Registers>> GetRegistersById(int id);
        Task<ResponseModel<Registers>> UpdateRegister(Registers request);
    }
}
