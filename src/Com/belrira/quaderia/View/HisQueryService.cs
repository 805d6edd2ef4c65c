/*
 * Builds SQL text for the history screens and returns the rows as view-model lists. GetOrderItems
 * turns every batch row into a combo-box item. Each of the other four queries joins one record
 * table to st_batch on batchId, so every row carries its batch's orderDate and batchCode. Each
 * query starts from a fixed select, appends one condition per query field that is set, adds a
 * fixed order clause and runs the text through SqlMdHelper. Text fields become substring matches
 * passed through EscapeSqlText, while numeric fields are written into the text as they are.
 */
using Com.ControlEx;
using Com.Common;
using Com.belrira.quaderia.Db;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Com.belrira.quaderia.View
{
    public class HisQueryService
    {
        /// <summary>
        /// 获取排空批次选项
        /// </summary>
        public List<ComboBoxItem> GetOrderItems()
        {
            // Loads all batches with no condition and sorts them afterwards in memory, highest Id
            // first. Each item shows OrderDate and BatchCode joined by a dash, so OrderDate X with
            // BatchCode 3 shows "X-3", and Value holds the Id as text.
            var sql = $@"select id,orderDate,batchCode from st_batch ";
            return SqlMdHelper.Create("")
                .GetList<Batch>(sql)
                .OrderByDescending(x => x.Id)
                .Select(x => new ComboBoxItem()
                {
                    Text = $"{x.OrderDate}-{x.BatchCode}",
                    Value = x.Id.ToString()
                }).ToList();
        }

        /// <summary>
        /// 获取单据原始数据
        /// </summary>
        public List<HisD_YkjlVm> GetD_YkjlVmList(HisD_YkjlQueryVm query)
        {
            var sqlBuilder = new StringBuilder();
            // The CASE gives state 0 the first label and every other state value the second.
            sqlBuilder.Append(@"select b.orderDate,b.batchCode,d.rfid,d.custCode,d.custName,d.djCode,d.djName,d.export,
                d.weight,d.createTime,(CASE d.state WHEN  0 THEN '初始' ELSE '已处理' END) AS state from st_dl_ykjl d 
                inner join st_batch b on b.id = d.batchId ");
            // Because "1 = 1" is always true, each optional condition below can begin with " and "
            // whichever mix of fields is set.
            sqlBuilder.Append(" where 1 =1  ");
            if (query.BatchId != null)
            {
                // This is added only when BatchId has a value. A null field adds no condition, so
                // a query with every field empty returns all rows.
                sqlBuilder.Append($" and d.batchId = {query.BatchId}");
            }
            if (!string.IsNullOrEmpty(query.CustCode))
            {
                // The value is wrapped in % on both sides, so "12" matches any custCode that
                // contains 12. It is escaped first because it sits inside single quotes.
                sqlBuilder.Append(" and d.custCode like '%" + EscapeSqlText(query.CustCode) + "%'");
            }
            if (!string.IsNullOrEmpty(query.CustName))
            {
                sqlBuilder.Append(" and d.CustName like '%" + EscapeSqlText(query.CustName) + "%'");
            }
            if (!string.IsNullOrEmpty(query.DjCode))
            {
                sqlBuilder.Append(" and d.DjCode like '%" + EscapeSqlText(query.DjCode) + "%'");
            }
            if (!string.IsNullOrEmpty(query.DjName))
            {
                sqlBuilder.Append(" and d.DjName like '%" + EscapeSqlText(query.DjName) + "%'");
            }
            // Rows are sorted by the raw state first, so state 0 rows come before all others.
            // Within one state, the highest id comes first.
            sqlBuilder.Append(" order by d.state,d.id desc ");
            return SqlMdHelper.Create("").GetList<HisD_YkjlVm>(sqlBuilder.ToString()).ToList();
        }

        /// <summary>
        /// 获取原始瓶记录
        /// </summary>
        public List<HisYkjlVm> GetYkjlList(HisYkjlQueryVm query)
        {
            var sqlBuilder = new StringBuilder();
            // States 0 to 4 each get their own label, and any other state value takes the last
            // label.
            sqlBuilder.Append(@"select b.orderDate,b.batchCode,d.rfid, d.number, d.djCode, d.weight, d.channelNo, d.inTime, d.createPackageTime, d.outTime,
                (CASE d.state WHEN  0 THEN '初始' WHEN 1 THEN '已入库' WHEN 2 THEN '待排空' 
                 WHEN 3 THEN '已生成包装' WHEN 4 THEN '已出库' ELSE '已退框' END) AS state
                from st_ykjl d inner join st_batch b on b.id = d.batchId ");
            sqlBuilder.Append(" where 1 = 1 ");
            if (query.BatchId != null)
            {
                sqlBuilder.Append($" and d.batchId = {query.BatchId}");
            }
            if (query.YkNumber != null)
            {
                sqlBuilder.Append($" and d.number = {query.YkNumber}");
            }
            if (query.ChannelNo != null)
            {
                sqlBuilder.Append($" and d.channelNo = {query.ChannelNo}");
            }
            if (!string.IsNullOrEmpty(query.DjCode))
            {
                sqlBuilder.Append(" and d.DjCode like '%" + EscapeSqlText(query.DjCode) + "%'");
            }
            // The highest id comes first.
            sqlBuilder.Append(" order by d.id desc");

            return SqlMdHelper.Create("").GetList<HisYkjlVm>(sqlBuilder.ToString()).ToList();
        }

        /// <summary>
        /// 获取包装历史记录
        /// </summary>
        public List<HisPackageVm> GetPackageMasList(HisPackageQueryVm query)
        {
            var sqlBuilder = new StringBuilder();
            sqlBuilder.Append(@"select b.orderDate,b.batchCode,d.packageNo,d.djCode,d.weight,d.createTime             
                from st_packagemas d inner join st_batch b on b.id = d.batchId ");
            sqlBuilder.Append("where 1 = 1 ");
            if (query.BatchId != null)
            {
                sqlBuilder.Append($" and  d.batchId = {query.BatchId} ");
            }
            if (query.PackageNo != null)
            {
                sqlBuilder.Append($" and  d.packageNo = {query.PackageNo} ");
            }
            if (!string.IsNullOrEmpty(query.DjCode))
            {
                sqlBuilder.Append(" and d.DjCode like '%" + EscapeSqlText(query.DjCode) + "%'");
            }
            // Unlike the other record queries, this one sorts by id ascending, so the lowest id
            // comes first.
            sqlBuilder.Append(" order by d.id");

            return SqlMdHelper.Create("").GetList<HisPackageVm>(sqlBuilder.ToString()).ToList();
        }

        /// <summary>
        /// 获取包装详细历史记录
        /// </summary>
        public List<HisPackageDetVm> GetPackageDetList(HisPackageQueryVm query)
        {
            var sqlBuilder = new StringBuilder();
            // Three CASE columns turn codes into labels. State 0 gets one label and any other
            // value another. opWeightType 0 and 1 each get a label, and everything else a third.
            // pkFlag 1 gets one label and anything else another.
            sqlBuilder.Append(@"select b.orderDate,b.batchCode,d.ykIndex,d.packageNo,d.channelNo,d.djCode,d.ykNumber,d.ykWeight,d.opWeight,d.outTime,
                (CASE d.state WHEN  0 THEN '初始' ELSE '已出库' END) AS state,
                (CASE d.opWeightType WHEN  0 THEN '不操作' WHEN  1 THEN '增重' ELSE '减重' END) AS opWeightType,
                (CASE pkFlag WHEN  1 THEN '排空' ELSE '包装' END) AS pkFlag from st_packagedet d inner join st_batch b on b.id = d.batchId ");
            sqlBuilder.Append("where 1 = 1 ");
            if (query.BatchId != null)
            {
                sqlBuilder.Append($" and  d.batchId = {query.BatchId} ");
            }
            if (query.PackageNo != null)
            {
                sqlBuilder.Append($" and  d.packageNo = {query.PackageNo} ");
            }
            if (!string.IsNullOrEmpty(query.DjCode))
            {
                sqlBuilder.Append(" and d.DjCode like '%" + EscapeSqlText(query.DjCode) + "%'");
            }
            if (query.ChannelNo != null)
            {
                sqlBuilder.Append($" and d.channelNo = {query.ChannelNo}");
            }
            if (query.YkNumber != null)
            {
                sqlBuilder.Append($" and d.YkNumber = {query.YkNumber}");
            }
            if (query.State != null)
            {
                // This compares the stored numeric state, not the label the select returns. So
                // State 0 keeps only the rows shown with the first label.
                sqlBuilder.Append($" and d.state = {query.State}");
            }
            // Rows come back in d.sequence order rather than by id.
            sqlBuilder.Append(" order by d.sequence");

            return SqlMdHelper.Create("").GetList<HisPackageDetVm>(sqlBuilder.ToString()).ToList();

        }

        /// <summary>
        /// Doubles each backslash and each single quote so the text can sit inside a quoted SQL
        /// literal. For example, a'b\c becomes a''b\\c. Null or empty input is returned unchanged.
        /// % and _ pass through as they are, so they keep their LIKE meaning.
        /// </summary>
        private static string EscapeSqlText(string value)
        {
            if (string.IsNullOrEmpty(value))
            {
                return value;
            }
            return value.Replace("\\", "\\\\").Replace("'", "''");
        }
    }
}
