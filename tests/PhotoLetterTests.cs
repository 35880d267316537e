/*
 * Covers a user's photo record and cover letters. The photo test takes one record through its
 * whole life: absent, a failed update, insert, a path change, hiding and showing, and delete,
 * checking what GetPhoto returns after each step. The letter tests compare zp_JobLetterBiz with
 * the letter queries of zp_ResumeBiz. They also show that reading, updating or deleting a letter
 * through the object overloads needs the owner's User_ID as well as the letter's ID.
 */
using System.Data;
using Xunit;
using zp_Biz;
using zp_Model;

namespace zp_Tests
{
    /// <summary>
    /// Photo (zp_PhotoBiz) and cover letters (zp_JobLetterBiz, zp_ResumeBiz).
    /// </summary>
    public class PhotoLetterTests : DbTest
    {
        [Fact]
        public void PhotoInsertUpdateHideShowDelete()
        {
            int user = NewUser("seeker", 0);
            zp_PhotoBiz biz = new zp_PhotoBiz();
            zp_Photo photo = new zp_Photo { User_ID = user, P_UserPhotoPath = "a.jpg", P_IsOpen = 1 };
            // With no row stored, GetPhoto returns an empty object with P_ID 0 rather than null.
            Assert.Equal(0, biz.GetPhoto(user.ToString()).P_ID);
            // Updating fails with false while the user has no photo row yet.
            Assert.False(biz.Update_Photo(photo));
            Assert.True(biz.Insert_Photo(photo));
            photo.P_UserPhotoPath = "b.jpg";
            Assert.True(biz.Update_Photo(photo));
            Assert.Equal("b.jpg", biz.GetPhoto(user.ToString()).P_UserPhotoPath);

            photo.P_IsOpen = 0;
            // Update_PhotoIsOpen changes only the visibility flag, and the path set earlier is
            // still "b.jpg" afterwards.
            Assert.True(biz.Update_PhotoIsOpen(photo));
            Assert.Equal(0, biz.GetPhoto(user.ToString()).P_IsOpen);
            photo.P_IsOpen = 1;
            Assert.True(biz.Update_PhotoIsOpen(photo));
            zp_Photo shown = biz.GetPhoto(user.ToString());
            Assert.Equal(1, shown.P_IsOpen);
            Assert.Equal("b.jpg", shown.P_UserPhotoPath);

            Assert.True(biz.Delete_Photo(user.ToString()));
            Assert.Equal(0, biz.GetPhoto(user.ToString()).P_ID);
            // A second delete returns false, so the result reports whether a row was actually
            // removed.
            Assert.False(biz.Delete_Photo(user.ToString()));
        }

        [Fact]
        public void CoverLetters()
        {
            int user = NewUser("seeker", 0);
            zp_JobLetterBiz biz = new zp_JobLetterBiz();
            Assert.True(biz.Insert_JobLetter(new zp_JobLetter { User_ID = user, Jl_Title = "一", Jl_Content = "内容一", Jl_Time = "2026-01-01" }));
            Assert.True(biz.Insert_JobLetter(new zp_JobLetter { User_ID = user, Jl_Title = "二", Jl_Content = "内容二", Jl_Time = "2026-02-01" }));
            DataSet list = biz.GetJobLetter(user.ToString());
            Assert.Equal(2, Rows(list));
            // zp_ResumeBiz reads the same letters, and its first row is expected to be the one
            // titled "一".
            DataSet copy = new zp_ResumeBiz().GetJobLetter(user.ToString());
            Assert.Equal("一", copy.Tables["zp_JobLetter"].Rows[0]["jl_Title"].ToString());
            int id = System.Convert.ToInt32(copy.Tables["zp_JobLetter"].Rows[0]["jl_ID"]);

            // This overload takes both Jl_ID and User_ID, while GetJobLetterByJLID below takes the
            // letter ID alone.
            zp_JobLetter letter = biz.GetJobLetterByID(new zp_JobLetter { Jl_ID = id, User_ID = user });
            Assert.Equal("内容一", letter.Jl_Content);
            // zp_ResumeBiz.GetJobLetterByID returns only the content string, and an empty string
            // once the letter is deleted.
            Assert.Equal("内容一", new zp_ResumeBiz().GetJobLetterByID(id.ToString()));
            Assert.Equal(user, biz.GetJobLetterByJLID(id.ToString()).User_ID);

            letter.Jl_Content = "改过";
            Assert.True(biz.Update_JobLetter(letter));
            Assert.Equal("改过", biz.GetJobLetterByJLID(id.ToString()).Jl_Content);
            Assert.True(biz.Delete_JobLetter(letter));
            // Deleting one of the two letters leaves exactly one in the user's list.
            Assert.Equal(1, Rows(biz.GetJobLetter(user.ToString())));
            Assert.Equal("", new zp_ResumeBiz().GetJobLetterByID(id.ToString()));
        }

        [Fact]
        public void CoverLetterOwnerCheck()
        {
            int owner = NewUser("seeker", 0);
            int other = NewUser("other", 0);
            zp_JobLetterBiz biz = new zp_JobLetterBiz();
            biz.Insert_JobLetter(new zp_JobLetter { User_ID = owner, Jl_Title = "信", Jl_Content = "内容", Jl_Time = "2026-01-01" });
            int id = System.Convert.ToInt32(biz.GetJobLetter(owner.ToString()).Tables[0].Rows[0]["jl_ID"]);

            zp_JobLetter foreign = new zp_JobLetter { Jl_ID = id, User_ID = other, Jl_Title = "偷", Jl_Content = "偷" };
            // The right letter ID paired with another user's ID gives an empty letter with Jl_ID
            // 0, and the update and delete both return false.
            Assert.Equal(0, biz.GetJobLetterByID(foreign).Jl_ID);
            Assert.False(biz.Update_JobLetter(foreign));
            Assert.False(biz.Delete_JobLetter(foreign));
            // The owner's content is unchanged after the refused calls.
            Assert.Equal("内容", biz.GetJobLetterByJLID(id.ToString()).Jl_Content);
        }
    }
}
