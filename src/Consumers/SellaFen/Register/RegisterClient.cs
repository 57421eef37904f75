/*
 * CRUD client for Registers records, with one call per method on the injected HTTP service. Reads
 * and deletes are GET requests with the id in the query, and creates and updates post the full
 * Registers object as JSON.
 */
using LorraDex.BlazorPlate.Contracts.Services;
using LorraDex.BlazorPlate.Models;
using LorraDex.BlazorPlate.Models.SellaFen;

namespace LorraDex.BlazorPlate.Consumers.SellaFen.Register;

public class RegisterClient : IRegisterClient
{
    private readonly IHttpService _httpService;

    public RegisterClient(IHttpService httpService)
    {
        _httpService = httpService;
    }

    /// <summary>
    /// Fetches every register in one GET. There is no paging or filter argument.
    /// </summary>
    public async Task<ResponseModel<List<Registers>>> GetRegisters()
    {
        return await _httpService.GetAsync<List<Registers>>("Register/GetRegisterList");
    }

    public async Task<ResponseModel<Registers>> GetRegistersById(int id)
    {
        return await _httpService.GetAsync<Registers>($"Register/GetRegisterById?id={id}");
    }

    /// <summary>
    /// Sends the whole Registers object and reads a Registers back, which holds the server's copy
    /// of the record.
    /// </summary>
    public async Task<ResponseModel<Registers>> CreateRegister(Registers request)
    {
        return await _httpService.PostAsJson<Registers>("Register/CreateRegister", request);
    }

    public async Task<ResponseModel<Registers>> UpdateRegister(Registers request)
    {
        return await _httpService.PostAsJson<Registers>("Register/UpdateRegister", request);
    }

    /// <summary>
    /// Deletion goes over GET. For example, id 5 requests "Register/DeleteRegister?id=5", and the
    /// reply is an untyped object.
    /// </summary>
    public async Task<ResponseModel<object>> DeleteRegister(int id)
    {
        return await _httpService.GetAsync<object>($"Register/DeleteRegister?id={id}");
    }
}
