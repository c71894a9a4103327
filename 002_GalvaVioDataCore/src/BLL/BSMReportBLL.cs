/*
 * Stores and retrieves report layouts in BSMReport rows, where a report name together with its
 * layout group identifies the row to save. Reads go either through the base GetAll or directly
 * through a second context from CreateDataContext, including one raw SQL query that adds the
 * layout group's name. SaveReport acts as an upsert: it looks the pair up with GetByName and
 * inserts a new row when none exists. Otherwise it goes through the overridden Update, which
 * reloads the row by ID before saving.
 */
using Galvavio.Common;
using Galvavio.Data.Core.ReportEntities;
using Galvavio.Data.Core.DAL;
using CoreBase.Data;
using System;
using System.Collections.Generic;
using System.Data.Entity;
using System.Linq;
using System.Threading.Tasks;

namespace Galvavio.Data.Core.BLL
{
    public class BSMReportBLL : GalvavioEntityModel<BSMReport>
    {

        /// <summary>
        /// Used by GetListByLayoutGroupID and GetVwListAll for queries that bypass the base GetAll.
        /// </summary>
        private GalvavioDataContext _dataContext;
        public BSMReportBLL() : base(new GalvavioDataContext())
        {
            _dataContext = GalvavioDataContext.CreateDataContext();
        }

        public async Task<List<BSMReport>> GetListByLayoutGroupID(long layoutGroupID)
        {
            return await _dataContext.BSMReport.Where(x => x.LayoutGroupID == layoutGroupID).ToListAsync();
        }
         
        public async Task<List<BSMReportVwDTO>> GetVwListAll()
        {          
            var sbSQL = new System.Text.StringBuilder();
            // The inner join drops reports whose layout group is missing or has Deleted equal to
            // 1. SqlQuery maps the selected columns by name onto BSMReportVwDTO, which is why the
            // group name is aliased as LayoutGroup.
            sbSQL.AppendLine("Select BR.ID, BR.ReportName,BR.ReportTypeID, BL.Name as LayoutGroup from BSMReport BR");
            sbSQL.AppendLine(" INNER Join BSMLayoutGroup BL on BL.ID = BR.LayoutGroupID and BL.Deleted != 1;");                
            return await _dataContext.Database.SqlQuery<BSMReportVwDTO>(sbSQL.ToString()).ToListAsync();
    }

        public async Task<List<BSMReport>> GetListAll()
        {
            return await GetAll().ToListAsync();
        }
        private  BSMReport GetById(long id)
        {
            return GetFirstOrDefault(x => x.ID == id);
        }
        public async Task<BSMReport > GetByName(string reportName,long layoutGroupID)
        {
            return await GetAll(x => x.ReportName == reportName && x.LayoutGroupID == layoutGroupID).FirstOrDefaultAsync();
        }

        public async Task<BSMReport> GetReportByID(long id)
        {
            return await GetAll(x => x.ID == id).FirstOrDefaultAsync();
        }

        /// <summary>
        /// Returns only the stored layout text, or null when no report has that name in that group.
        /// </summary>
        public async Task<string> GetLayoutByName(string reportName, long layoutGroupID)
        {
            var getByName = await GetAll(x => x.ReportName == reportName && x.LayoutGroupID == layoutGroupID).FirstOrDefaultAsync();
            if (getByName != null)
            {
                return getByName.ReportLayout;
            }
            else
            {
                return null;
            }
        }

        public async Task<BSMReport> SaveReport(BSMReport report)
        {
            var getByName = await GetByName(report.ReportName, report.LayoutGroupID);
            if (getByName == null)
            {
                // A new report gets LastUpdated from GalvavioDataContext.GetDateTime, while the
                // existing-row branch leaves the timestamp to Update.
                getByName = new BSMReport();
                getByName.ReportName = report.ReportName;
                getByName.ReportLayout = report.ReportLayout;
                getByName.LastUpdatedUserID = report.LastUpdatedUserID;
                getByName.LayoutGroupID = report.LayoutGroupID;
                getByName.ReportTypeID = report.ReportTypeID;
                getByName.LastUpdated = GalvavioDataContext.GetDateTime();
                this.Insert(getByName);
            }
            else
            {
                getByName.ReportLayout = report.ReportLayout;
                getByName.LastUpdatedUserID = report.LastUpdatedUserID;
                getByName.LayoutGroupID = report.LayoutGroupID;
                getByName.ReportTypeID = report.ReportTypeID;
                Update(getByName);
            }
            return getByName;
        }

        /// <summary>
        /// Reloads the stored row by ID and copies across only ReportLayout and LastUpdatedUserID,
        /// stamping LastUpdated, before passing the row to the base update.
        /// </summary>
        public override BSMReport Update(BSMReport entity)
        {
            var getById = GetById(entity.ID);
            getById.ReportLayout = entity.ReportLayout;
            getById.LastUpdatedUserID = entity.LastUpdatedUserID;
            getById.LastUpdated = GalvavioDataContext.GetDateTime();
            return base.Update(getById);
        }

        public async Task<bool> DeleteReport(BSMReport entity)
        {
            // Reloads the report by ID so that the instance removed is the one obtained through
            // this model's GetAll, not the caller's object.
            var getReportForDelete = await GetAll(x => x.ID == entity.ID).FirstOrDefaultAsync();
            Delete(getReportForDelete);
            return await Task.FromResult(true);
        }

        public void Delete(BSMReport entity)
        {
            this.Remove(entity);
        }
    }
}
