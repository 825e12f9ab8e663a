/*
 * Holds an employee record as public fields: obj_num, id, first, middle and last name, and
 * emp_class_seq.
 */
namespace TalbeDor._SharedObjects.Database
{
    public class Employee
    {
        public int obj_num;
        public int id;
        public string first_name;
        public string middle_name;
        public string last_name;
        public int emp_class_seq;
    }
}
