/*
 * Calls WebService2019 against the fixture's web API server and checks the converted results. Row
 * lists come back as DataTables, single values as numbers or strings, and failures fill errmsg.
 * Expected values come from the shared JSON data, where entries keyed with parameter conditions
 * let one route answer differently by argument. Templates and Messages set globvalue's Usernum
 * before their calls. UnreachableServer works in a separate AppDomain so the fixture's address
 * stays in place here.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ArxDbData;
using Xunit;

namespace valsaNor.Tests
{
    [Collection("server")]
    public class WebServiceTests
    {
        /// <summary>
        /// Reads the first row, so it throws on an empty table.
        /// </summary>
        private static string Cell(DataTable dt, string column)
        {
            return dt.Rows[0][column].ToString();
        }

        [Fact]
        public void SignInPasswordsAndModules()
        {
            string errmsg = "";
            DataTable user = WebService2019.LoginValidate("1001", "123456", ref errmsg);
            Assert.Equal("", errmsg);
            Assert.Equal("张三", Cell(user, "UserName"));
            // The expected count is 1 with the right old password and 0 with a wrong one.
            Assert.Equal(1, WebService2019.UpdatePassword("1001", "123456", "n3w"));
            Assert.Equal(0, WebService2019.UpdatePassword("1001", "wrong", "n3w"));
            Assert.Equal(1, WebService2019.ResetPassword("1002", "abc"));
            Assert.Equal(2, WebService2019.GetSystemModuleListByUserNum("1001").Rows.Count);
        }

        [Fact]
        public void DepartmentsUsersRoles()
        {
            Assert.Equal(2, WebService2019.GetDepartTreeList("D00").Rows.Count);
            Assert.Equal("1001", Cell(WebService2019.GetUserByDepartCode("D01"), "UserNum"));
            Assert.Equal(1, WebService2019.IsDepartHasUser("D01"));
            Assert.Equal(1003, WebService2019.AddUserInfo("王五", "D01"));
            Assert.Equal("校对人", WebService2019.GetProjectRoleList("1001").Rows[1]["RoleName"]);
        }

        [Fact]
        public void ProjectsAndMembers()
        {
            Assert.Equal(2, WebService2019.GetProjectList(0, 10, "D01", "").Rows.Count);
            Assert.Equal("P2", Cell(WebService2019.GetUserProjectList("1002", ""), "PrjID"));
            Assert.Equal(3, WebService2019.AddProject("2026", "新项目", "张三", "010", "北京", "D01", "1", "", "T1", "11", "1101", "[]", "[]"));
            // The server matches conditions on decoded values. This second answer, 4 instead of 3,
            // is only reached if '&', '+', '#' and the JSON reach it unchanged in the form body.
            Assert.Equal(4, WebService2019.AddProject("2026", "1#楼", "张三", "+86 10", "北京", "D01", "1", "1#楼&2#楼", "T1", "11", "1101",
                "[{\"UserNum\":\"1001\",\"Name\":\"A&B\"}]", "[]"));
            Assert.Equal("北京", Cell(WebService2019.GetProjectFullInfo("P1"), "PrjLocation"));
            Assert.Equal(1, WebService2019.DeleteProject("P2"));
        }

        [Fact]
        public void FolderTreesAndFileRecords()
        {
            string errmsg = "";
            Assert.Equal(2, WebService2019.GetProjectFolderTree("P1").Rows.Count);
            Assert.Equal("S1", Cell(WebService2019.GetFolderFileList("DIR1"), "SameFileId"));
            Assert.Equal("F1", WebService2019.GetMaxVerFileId("F0"));
            Dictionary<string, string> dicp = new Dictionary<string, string> { { "prjid", "P1" }, { "filename", "新图.dwg" } };
            Assert.Equal("F4", Cell(WebService2019.UpLoadFile(dicp, ref errmsg), "FileId"));
            Assert.Equal("DIR3", Cell(WebService2019.AddProjectFolder("给排水", "0", "P1", "1001", "1", "1", "2026-12-01", "2026-12-31"), "Id"));
            Dictionary<string, string> info = WebService2019.GetFileInfoByFileName("P1", "办公楼平面图.dwg", ref errmsg);
            Assert.Equal("F1", info["FileId"]);
            Assert.Equal("DIR1", info["FolderId"]);
            Assert.Empty(WebService2019.GetFileInfoByFileName("P1", "无.dwg", ref errmsg));
        }

        [Fact]
        public void ConfigurationLists()
        {
            Assert.Equal(5, WebService2019.GetFileConfig().Rows.Count);
            Assert.Equal("北京市", Cell(WebService2019.GetCityByProvince("11"), "CityName"));
            Assert.Equal(3, WebService2019.AddProjectType("工业"));
        }

        [Fact]
        public void Templates()
        {
            globvalue.instance().Usernum = "1001";
            Assert.Equal("民用建筑模板", Cell(WebService2019.GetTemplate("T1"), "TemplateName"));
            Assert.Equal(2, WebService2019.GetTemplateTreeList("T1").Rows.Count);
            Assert.Equal(1, WebService2019.BuildProjectTemplate("P1", "办公楼设计", "T1"));
        }

        [Fact]
        public void ReviewFlow()
        {
            string errmsg = "";
            Assert.Equal(1, WebService2019.SubmitDrawingCheck("P1", "F1", "请校对", "1001", "1002", "1", ref errmsg));
            Assert.Equal("", errmsg);
            // The same check for the comment text. A mangled value would not give 2.
            Assert.Equal(2, WebService2019.SubmitDrawingCheck("P1", "F1", "1#楼&2#楼 +A", "1001", "1002", "1", ref errmsg));
            Assert.Equal("R1", Cell(WebService2019.GetUnApprovedList(0, 10, "1002", "1", "1"), "Id"));
            // The same query for a user with no pending reviews must give an empty table, not a
            // failure.
            Assert.Equal(0, WebService2019.GetUnApprovedList(0, 10, "1001", "1", "1").Rows.Count);
            Assert.Equal(1, WebService2019.AlreadyApprovedReceive("R1"));
            Assert.Equal(1, WebService2019.UpdateReviewStatus("R1", "2", ref errmsg));
        }

        [Fact]
        public void ReviewSuggestions()
        {
            Assert.Equal(2, WebService2019.GetReviewSuggest("F1", "1").Rows.Count);
            Assert.Equal(2, WebService2019.GetFileSuggestMaxBH("F1"));
            Assert.Equal(3, WebService2019.AddReviewSuggest("F1", "缺少标注", "1.5,2.5", "1", "1", "1002", "2.5", "3"));
            Assert.Equal(4, WebService2019.AddReviewSuggest("F1", "1#楼&2#楼 +A", "1.5,2.5", "1", "1", "1002", "2.5", "4"));
        }

        [Fact]
        public void Archive()
        {
            Assert.Equal(2, WebService2019.ArchiveFileList("1001", "F1,F2"));
            Assert.Equal("F1", Cell(WebService2019.GetArchiveFileByPrj("P1"), "FileId"));
        }

        [Fact]
        public void Tasks()
        {
            Assert.Equal("K1", Cell(WebService2019.GetTaskList("P1", "1001"), "TaskId"));
            Assert.Equal(1, WebService2019.TaskFinish("K1"));
        }

        [Fact]
        public void Messages()
        {
            globvalue.instance().Usernum = "1001";
            Assert.Equal(1, WebService2019.AddMsg("1", "1002", "R1", "请校对", "P1", "F1"));
            Assert.Equal("M1", Cell(WebService2019.GetReceiveMsg("1002", "0"), "Id"));
            Assert.Equal(1, WebService2019.SetMsgRead("M1"));
        }

        [Fact]
        public void ServerRefusalFillsErrmsgAndGivesEmptyTable()
        {
            string errmsg = "";
            DataTable dt = WebService2019.LoginValidate("1001", "wrong", ref errmsg);
            Assert.Equal(0, dt.Rows.Count);
            // errmsg is expected to name the route that failed.
            Assert.Contains("LoginUser/LoginValidate", errmsg);
        }

        [Fact]
        public void UnreachableServer()
        {
            // G_strUrl is a static field, and statics are per AppDomain, so changing it inside
            // this domain leaves the fixture's address in effect for the other tests. Results
            // return through SetData and GetData.
            AppDomain domain = AppDomain.CreateDomain("unreachable", null, AppDomain.CurrentDomain.SetupInformation);
            // Nothing listens on a fresh free port, so every call there fails to connect.
            domain.SetData("url", "http://127.0.0.1:" + ServerFixture.FreePort());
            domain.DoCallBack(CallUnreachable);
            Assert.NotEqual("", (string)domain.GetData("login"));
            // ReNameFile must give -1 and leave errmsg empty, while a failed sign-in must fill
            // errmsg.
            Assert.Equal(-1, (int)domain.GetData("rename"));
            Assert.Equal("", (string)domain.GetData("renameerr"));
            AppDomain.Unload(domain);
        }

        /// <summary>
        /// A static method, so DoCallBack runs it in the other domain without marshalling a test
        /// instance.
        /// </summary>
        private static void CallUnreachable()
        {
            PubPrintingClass.G_strUrl = (string)AppDomain.CurrentDomain.GetData("url");
            string errmsg = "";
            WebService2019.LoginValidate("1001", "123456", ref errmsg);
            AppDomain.CurrentDomain.SetData("login", errmsg);
            errmsg = "";
            AppDomain.CurrentDomain.SetData("rename", WebService2019.ReNameFile("a.dwg", "S1", ref errmsg));
            AppDomain.CurrentDomain.SetData("renameerr", errmsg);
        }

        [Fact]
        public void FormBodyCarriesSpecialCharactersUnchanged()
        {
            string errmsg = "";
            // Gives 7 only if the name reaches the server with its '&', '=' and space intact.
            Assert.Equal(7, WebService2019.ReNameFile("a&b=c d.dwg", "S1", ref errmsg));
        }

        [Fact]
        public void OddRepliesFallBackToEmptyValues()
        {
            // Data entries with malformed or null replies must give -1, an empty string, and an
            // empty cell, not an exception.
            Assert.Equal(-1, WebService2019.IsDepartHasUser("BAD"));
            Assert.Equal("", WebService2019.GetMaxVerFileId("NULL"));
            DataTable dt = WebService2019.GetUserByDepartCode("NULLS");
            Assert.Equal("", Cell(dt, "UserName"));
        }
    }
}
