/*
 * Keeps project shift records and posts them as timesheet transactions. PostShiftList turns each
 * shift view into a confirmed Timesheet BSMTransaction, inserts them all through BSMTransactionBLL
 * and only then marks each shift posted with one shared timestamp through UpdateToPosted. Save,
 * UpdateToPosted and both Delete overloads load shifts and write them back through the inherited
 * Insert and Update. Deleting only sets the Deleted flag, so rows stay in the table.
 */
using Galvavio.Data.Core.DAL;
using Galvavio.Global;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
  public class BSMShiftBLL : GalvavioVwEntityModel<BSMShift, BSMShiftVw>
  {
    private GalvavioDataContext _dataContext;

    public BSMShiftBLL() : base(new GalvavioDataContext())
    {
      _dataContext = GalvavioDataContext.CreateDataContext();
    }

    public async Task<List<BSMShiftVw>> GetVwListAll()
    {
      return await GetVwAll().ToListAsync();
    }

    private BSMShift GetById(long id)
    {
      return GetAll(x => x.ID == id).FirstOrDefault();
    }

    /// <summary>
    /// Runs synchronously and returns an already completed task. Each transaction gets its own new
    /// Guid as BatchReference and the shift's end time as TranDate, while CreatedDate is read once
    /// before the loop and shared. An empty list inserts nothing and marks nothing.
    /// </summary>
    public Task PostShiftList(List<BSMShiftVw> shifts, User user)
    {
      var trans = new List<BSMTransaction>();
      var currentDate = GetDateTime();

      foreach (var shift in shifts)
      {
        var t = new BSMTransaction();
        t.BSMShiftID = shift.ID;
        t.BatchReference = Guid.NewGuid().ToString();
        t.ProjectID = shift.ProjectID;
        t.ProjectCostCodeID = shift.ProjectCostCodeID;
        t.ProjectResourceID = shift.ProjectResourceID;
        t.ProjectReference = shift.ProjectReference;
        t.ProjectCostCodeReference = shift.ProjectCostCodeReference;
        t.ProjectResourceReference = shift.ProjectResourceReference;
        t.ProjectResourceRate = shift.ProjectResourceRate;
        t.StartDateTime = shift.StartDateTime;
        t.EndDateTime = shift.EndDateTime;
        t.TranDate = shift.EndDateTime;
        t.Notes = shift.Notes;
        t.TranTypeID = (long)TransactionTypeEnums.TransactionTypes.Timesheet;
        t.UserID = user.ID;
        t.CreatedDate = currentDate;
        t.Confirmed = true;

        trans.Add(t);
      }

      using (var bll = new BSMTransactionBLL())
      {
        bll.InsertList(trans);
      }

      // Shifts are flagged only after the insert returns, so an exception there leaves them
      // unposted; an ID with no shift row makes UpdateToPosted throw NullReferenceException after
      // the transactions are already in.
      foreach (var shift in shifts)
      {
        UpdateToPosted(shift.ID, currentDate);
      }

      return Task.CompletedTask;
    }

    public async Task<BSMShift> Save(BSMShift entityToSave)
    {
      // An ID of 0 marks a new shift, whose fields are copied into a fresh entity and inserted.
      // Any other ID loads the stored shift and overwrites the same fields, throwing
      // NullReferenceException when no shift has that ID. LastUpdated always comes from
      // GetDateTime, never from the caller.
      if (entityToSave.ID== 0)
      {
        var entity = new BSMShift();

        entity.StartDateTime = entityToSave.StartDateTime;
        entity.EndDateTime = entityToSave.EndDateTime;
        entity.LastUpdated = GetDateTime();
        entity.ProjectCostCodeID = entityToSave.ProjectCostCodeID;
        entity.ProjectCostCodeReference = entityToSave.ProjectCostCodeReference;
        entity.ProjectID = entityToSave.ProjectID;
        entity.ProjectReference = entityToSave.ProjectReference;
        entity.ProjectResourceID = entityToSave.ProjectResourceID;
        entity.ProjectResourceReference = entityToSave.ProjectResourceReference;
        entity.ProjectResourceRate = entityToSave.ProjectResourceRate;
        entity.Notes = entityToSave.Notes;
        entity.Posted = entityToSave.Posted;
        entity.Deleted = entityToSave.Deleted;
        return Insert(entity);
      }
      else
      {
        var entity = GetById(entityToSave.ID);

        entity.StartDateTime = entityToSave.StartDateTime;
        entity.EndDateTime = entityToSave.EndDateTime;
        entity.LastUpdated = GetDateTime();
        entity.ProjectCostCodeID = entityToSave.ProjectCostCodeID;
        entity.ProjectCostCodeReference = entityToSave.ProjectCostCodeReference;
        entity.ProjectID = entityToSave.ProjectID;
        entity.ProjectReference = entityToSave.ProjectReference;
        entity.ProjectResourceID = entityToSave.ProjectResourceID;
        entity.ProjectResourceReference = entityToSave.ProjectResourceReference;
        entity.ProjectResourceRate = entityToSave.ProjectResourceRate;
        entity.Notes = entityToSave.Notes;
        entity.Posted = entityToSave.Posted;
        entity.Deleted = entityToSave.Deleted;
        return Update(entity);
      }
    }

    public void UpdateToPosted(long id, DateTime currentDate)
    {
      var shift = GetFirstOrDefault(x => x.ID == id);

      shift.Posted = true;
      shift.LastUpdated = currentDate;

      Update(shift);
    }

    /// <summary>
    /// Only the ID of the passed entity is used; the stored row is reloaded and kept, with Deleted
    /// set.
    /// </summary>
    public void Delete(BSMShift entity)
    {
      var shift = GetById(entity.ID);

      shift.Deleted = true;
      shift.LastUpdated = GetDateTime();

      Update(shift);
    }

    /// <summary>
    /// Same soft delete by ID, returning what Update returns; a missing ID throws
    /// NullReferenceException.
    /// </summary>
    public async Task<BSMShift> Delete(long id)
    {
      var entity = GetById(id);
      entity.Deleted = true;
      entity.LastUpdated = GetDateTime();
      return Update(entity);
    }
  }
}
